/*
 * Destroys the parent of any collider leaving this trigger, then asks the level generator for a
 * new segment.
 */
using UnityEngine;

public class DestroyAllBGScript : MonoBehaviour {

    public GenerateLevel levelGO;
    
    void OnTriggerExit2D(Collider2D other)
    {
        Destroy(other.gameObject.transform.parent.gameObject);
        Debug.Log("Destroyed Block, making new one");
        levelGO.genBlock();
    }
}
