/// <summary>
/// What the yes button of AdsManager's alert dialog does.
/// </summary>
public enum AlertType { None, Quit, Rate, Share }
