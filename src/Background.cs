/*
 * Picks this object's background sprite by level when enabled, one sprite per sixty levels.
 */
using UnityEngine;



public class Background : MonoBehaviour {

    public Sprite[] backgrounds;

    void OnEnable()
    {
        Debug.Log("Level - " + LevelLoader.instance.level);
        // The 0.01 keeps multiples of sixty in the lower band: level 60 gives 0, level 61 gives 1.
        var backgroundIndex = (int)((LevelLoader.instance.level / 60f) - 0.01f);
        GetComponent<SpriteRenderer>().sprite = backgrounds[backgroundIndex];
    }

    void Start () {
		
	}
	
}
