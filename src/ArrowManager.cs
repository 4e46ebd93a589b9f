using UnityEngine;

public class ArrowManager : MonoBehaviour
{
    public static ArrowManager myScript;
    // Start is called before the first frame update
    void Awake()
    {
        // Set in Awake, so the last ArrowManager to wake is the one stored.
        myScript=this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
