/// <summary>
/// Why a sign-in is asked for.
/// </summary>
public enum SignInEvent { None }
