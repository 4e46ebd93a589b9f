/*
 * Breaks an apple into pieces. Each Effec method hides the whole apple model, shows one group of
 * piece objects, pushes each piece's Rigidbody with a random force, and destroys this object two
 * seconds later. Call_AppleBlast uses the two-piece variant and adds a particle burst.
 */
using UnityEngine;

public class AppleEffect : MonoBehaviour
{
    public GameObject mg_Apple; 
    public GameObject ApplePeiceParent; 
    public GameObject[] mg_ApplePieces;
    public GameObject Apple4PeiceParent;
    public GameObject[] Apple4Pieces;
    public GameObject Apple2PeiceParent;
    public GameObject[] Apple2Pieces;
    
    public static AppleEffect myScript;
    // Start is called before the first frame update
    void Start()
    {
        // The static reference is overwritten by whichever instance starts last.
        myScript=this;
    }
    public void Call_AppleBlast()
    {
        Effec3();
        // Spawned at the pieces' parent position. It is not parented here, so it does not go away
        // when this apple is destroyed.
        GameObject _SmallBlast=Instantiate(GameManager.myScript.mg_AppleBlastEffect,ApplePeiceParent.transform.position,ApplePeiceParent.transform.rotation);
        // Emits exactly 5 particles from the spawned effect's first child, which must have a
        // ParticleSystem.
        _SmallBlast.transform.GetChild(0).GetComponent<ParticleSystem>().Emit(5);
    }
    public void Effec1()
    {
        mg_Apple.SetActive(false);
        ApplePeiceParent.SetActive(true);
        for (int i = 0; i < mg_ApplePieces.Length; i++)
        {
            mg_ApplePieces[i].GetComponent<Rigidbody>().AddForce(Random.Range(100, -20), Random.Range(100, 10), Random.Range(10, -100));
        }
        Destroy(gameObject, 2);
    }
    public void Effec2()
    {
        mg_Apple.SetActive(false);
        Apple4PeiceParent.SetActive(true);
        for (int i = 0; i < Apple4Pieces.Length; i++)
        {
            Apple4Pieces[i].GetComponent<Rigidbody>().AddForce(Random.Range(100, -20), Random.Range(100, 10), Random.Range(10, -100));
        }
        Destroy(gameObject, 2);
    }
    public void Effec3()
    {
        mg_Apple.SetActive(false);
        Apple2PeiceParent.SetActive(true);
        for (int i = 0; i < Apple2Pieces.Length; i++)
        {
            // With equal int bounds the upward force is always 100; only the x and z forces vary.
            Apple2Pieces[i].GetComponent<Rigidbody>().AddForce(Random.Range(-100, 100), Random.Range(100, 100), Random.Range(-100, 100));
            
        }
        Destroy(gameObject, 2);
    }
}
