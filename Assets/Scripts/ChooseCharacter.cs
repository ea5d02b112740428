/*
 * Spawns one randomly chosen character prefab as a child of this object when the object wakes.
 * Awake reads the saved flags Character0 to Character9 from PlayerPrefs and collects the indices
 * whose flag is 1. It picks one of those indices at random and instantiates the matching
 * characterN field. It then sets that instance's local pose and name. Start and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChooseCharacter : MonoBehaviour {
    /// <summary>
    /// Chosen index from 0 to 9. Index i maps to field character(i+1), so index 0 uses character1
    /// and index 9 uses character10.
    /// </summary>
    private int characterIndex;
    public GameObject character1;
    public GameObject character2;
    public GameObject character3;
    public GameObject character4;
    public GameObject character5;
    public GameObject character6;
    public GameObject character7;
    public GameObject character8;
    public GameObject character9;
    public GameObject character10;
    /// <summary>
    /// Indices whose saved flag equals 1, in ascending order. It is filled only in Awake.
    /// </summary>
    private List<int> characterList = new List<int>();
	// Use this for initialization
	void Awake () {
        // Checks exactly ten keys, Character0 through Character9, matching the ten prefab fields.
        for(int i = 0; i <= 9; i++)
        {
            // GetInt returns 0 for a missing key, so a key that was never saved counts as not
            // selected.
            if(PlayerPrefs.GetInt("Character" + i.ToString()) == 1)
            {
                characterList.Add(i);
            }
        }
        // The int overload of Random.Range excludes its upper bound, so every collected entry can
        // be picked. For example, if flags 0, 3 and 7 are set, the list is [0,3,7]. Range(0,3)
        // returns 0 to 2, and a result of 1 gives characterIndex 3, which spawns character4. At
        // least one flag must be 1: with an empty list, Range(0,0) returns 0 and indexing the list
        // throws.
        characterIndex = characterList[Random.Range(0,characterList.Count)];
		if(characterIndex == 0)
        {
            // The world position and rotation passed here apply only until the object is parented.
            // The next lines overwrite them with local values.
            GameObject prisoner = Instantiate(character1, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            // Assigning parent keeps the current world pose, which is why the local position and
            // rotation are set only after this line.
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            // The final facing is a 90 degree yaw relative to this object, not the 180 degrees
            // given to Instantiate.
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            // Every branch uses this same name, so the spawned child is named identically
            // whichever prefab was chosen.
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 1)
        {
            GameObject prisoner = Instantiate(character2, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 2)
        {
            GameObject prisoner = Instantiate(character3, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 3)
        {
            GameObject prisoner = Instantiate(character4, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 4)
        {
            GameObject prisoner = Instantiate(character5, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 5)
        {
            GameObject prisoner = Instantiate(character6, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 6)
        {
            GameObject prisoner = Instantiate(character7, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 7)
        {
            GameObject prisoner = Instantiate(character8, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 8)
        {
            GameObject prisoner = Instantiate(character9, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
        else if (characterIndex == 9)
        {
            GameObject prisoner = Instantiate(character10, new Vector3(0.3f, -1.3f, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
            prisoner.transform.parent = transform;
            prisoner.transform.localPosition = new Vector3(0.3f, -1.3f, 0);
            prisoner.transform.localRotation = Quaternion.Euler(0, 90, 0);
            prisoner.name = "Prisoner(MecAnim)";
        }
	}

	/// <summary>
	/// Empty. All the setup is done once in Awake, which Unity calls before Start.
	/// </summary>
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
