/*
 * Replaces placeholder objects in the scene with prefab variants chosen by level. The parts are
 * soldier models in four groups, the player's fort on the main and game scenes, the enemy fort,
 * and the main and game maps with their ground material. Each swap instantiates the prefab, copies
 * the old object's local position, rotation and scale, then destroys the old object at once.
 * BuildModel keeps the index last shown for each part, so a repeat call with the same index
 * returns before touching the scene. Init takes the starting soldier and fort levels from
 * GameData's player data.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuildView : MonoBehaviour
{
    public GameObject bowmanBoxParent;
    public GameObject capsuleBoxParent;
    public GameObject infantryBoxParent;
    public GameObject bigmanBoxParent;
    public GameObject mainSelfFortParent;
    public GameObject gameSelfFortParent;
    public GameObject gameEnemyFortParent;
    public GameObject mainMapParent;
    public GameObject gameMapParent;
    public Material[] map_material_arr;
    public GameObject[] mainSelfFortPrefabBox;
    public GameObject[] gameSelfFortPrefabBox;
    public GameObject[] gameEnemyFortPrefabBox;
    public GameObject[] mainMapPrefabBox;
    public GameObject[] gameMapPrefabBox;

    public GameObject[] bowmanPrefabBox;
    public GameObject[] capsulePrefabBox;
    public GameObject[] infantryPrefabBox;
    public GameObject[] bigmanPrefabBox;

    public void Init()
    {
        initUI();
    }
    void initUI()
    {
        // Levels are one-based; initSoldier and initFort subtract 1 to get the prefab element.
        initSoldier(GameData.Instance.PlayerData.Soldies_advace_lv);
        initFort(GameData.Instance.PlayerData.Castle_advace_lv);
        initMap();
    }
    public void initSoldier(int index = 1)
    {
        // Returns early when this level's zero-based index is already shown, for example level 3
        // against a stored 2.
        int placeIndex = index - 1;
        if (placeIndex == BuildModel.Instance.SoldierIndex)
        {
            return;
        }
        // Levels above 5 use the last of five prefabs: level 8 becomes index 5, which selects
        // element 4. A level below 1 gives a negative element and throws.
        if(index-1>4)
        {
            index = 5;
        }
        GameObject bowmanPrefab = bowmanPrefabBox[index - 1];
        GameObject capsulePrefab = capsulePrefabBox[index - 1];
        GameObject infantryPrefab = infantryPrefabBox[index - 1];
        GameObject bigmanPrefab = bigmanPrefabBox[index - 1];

        // Counts are taken before the loops, so the children each loop adds do not extend it.
        int childCount_1 = bowmanBoxParent.transform.childCount;
        int childCount_2 = capsuleBoxParent.transform.childCount;
        int childCount_3 = infantryBoxParent.transform.childCount;
        int childCount_4 = bigmanBoxParent.transform.childCount;
        for (int i = 0; i < childCount_1; i++)
        {
            // Always takes the first child. The copy goes to the end and the old child is removed,
            // so [A,B,C] becomes [B,C,A'], then [C,A',B'], then [A',B',C'], keeping the order.
            // DestroyImmediate matters here: a deferred Destroy would leave A at index 0 for the
            // next pass.
            GameObject placeObj = bowmanBoxParent.transform.GetChild(0).gameObject;
            GameObject prefab = GameObject.Instantiate(bowmanPrefab);
            prefab.transform.SetParent(bowmanBoxParent.transform);
            prefab.transform.localPosition = placeObj.transform.localPosition;
            prefab.transform.localRotation = placeObj.transform.localRotation;
            prefab.transform.localScale = placeObj.transform.localScale;
            prefab.SetActive(true);
            if (prefab.activeSelf)
            {
                // Each soldier prefab needs an Animator component; without one this line throws.
                prefab.GetComponent<Animator>().Play("Wait");
            }
            prefab.transform.SetAsLastSibling();
            GameObject.DestroyImmediate(placeObj);
        }
        // Same swap for the second group; the next two loops repeat it for the remaining parents.
        for (int i = 0; i < childCount_2; i++)
        {
            GameObject placeObj = capsuleBoxParent.transform.GetChild(0).gameObject;
            GameObject prefab = GameObject.Instantiate(capsulePrefab);
            prefab.transform.SetParent(capsuleBoxParent.transform);
            prefab.transform.localPosition = placeObj.transform.localPosition;
            prefab.transform.localRotation = placeObj.transform.localRotation;
            prefab.transform.localScale = placeObj.transform.localScale;
            prefab.SetActive(true);
            if (prefab.activeSelf)
            {
                prefab.GetComponent<Animator>().Play("Wait");
            }
            prefab.transform.SetAsLastSibling();
            GameObject.DestroyImmediate(placeObj);
        }
        for (int i = 0; i < childCount_3; i++)
        {
            GameObject placeObj = infantryBoxParent.transform.GetChild(0).gameObject;
            GameObject prefab = GameObject.Instantiate(infantryPrefab);
            prefab.transform.SetParent(infantryBoxParent.transform);
            prefab.transform.localPosition = placeObj.transform.localPosition;
            prefab.transform.localRotation = placeObj.transform.localRotation;
            prefab.transform.localScale = placeObj.transform.localScale;
            prefab.SetActive(true);
            if (prefab.activeSelf)
            {
                prefab.GetComponent<Animator>().Play("Wait");
            }
            prefab.transform.SetAsLastSibling();
            GameObject.DestroyImmediate(placeObj);
        }
        for (int i = 0; i < childCount_4; i++)
        {
            GameObject placeObj = bigmanBoxParent.transform.GetChild(0).gameObject;
            GameObject prefab = GameObject.Instantiate(bigmanPrefab);
            prefab.transform.SetParent(bigmanBoxParent.transform);
            prefab.transform.localPosition = placeObj.transform.localPosition;
            prefab.transform.localRotation = placeObj.transform.localRotation;
            prefab.transform.localScale = placeObj.transform.localScale;
            prefab.SetActive(true);
            if (prefab.activeSelf)
            {
                prefab.GetComponent<Animator>().Play("Wait");
            }
            prefab.transform.SetAsLastSibling();
            GameObject.DestroyImmediate(placeObj);
        }
        // Stores the clamped index, the one whose prefabs are now shown.
        BuildModel.Instance.SoldierIndex = index - 1;
    }
    public void initFort(int index = 1)
    {
        // Takes the same one-based level as initSoldier. Both fort copies are rebuilt together and
        // share one stored index.
        if (index - 1 == BuildModel.Instance.SelfFortIndex)
        {
            return;
        }
        initMainSelfFort(index);
        initGameSelfFort(index);
        BuildModel.Instance.SelfFortIndex = index - 1;
    }

    private void initMainSelfFort(int index = 0)
    {
        // Levels above 3 use element 2, the third prefab.
        if (index - 1>2)
        {
            index = 3;
        }
        GameObject fortPrefab = GameObject.Instantiate(mainSelfFortPrefabBox[index - 1]);
        // Find looks up a direct child named fort. The copy takes that name so the next swap finds
        // it, and the immediate destroy leaves only one child with that name.
        GameObject placeObj = mainSelfFortParent.transform.Find("fort").gameObject;
        fortPrefab.transform.SetParent(mainSelfFortParent.transform);
        fortPrefab.transform.localPosition = placeObj.transform.localPosition;
        fortPrefab.transform.localRotation = placeObj.transform.localRotation;
        fortPrefab.transform.localScale = placeObj.transform.localScale;
        fortPrefab.SetActive(true);
        fortPrefab.name = placeObj.name;
        GameObject.DestroyImmediate(placeObj);
    }

    /// <summary>
    /// Same steps as initMainSelfFort, on the game-scene parent with its own prefab array.
    /// </summary>
    private void initGameSelfFort(int index = 0)
    {
        if (index - 1 > 2)
        {
            index = 3;
        }
        GameObject fortPrefab = GameObject.Instantiate(gameSelfFortPrefabBox[index - 1]);
        GameObject placeObj = gameSelfFortParent.transform.Find("fort").gameObject;
        fortPrefab.transform.SetParent(gameSelfFortParent.transform);
        fortPrefab.transform.localPosition = placeObj.transform.localPosition;
        fortPrefab.transform.localRotation = placeObj.transform.localRotation;
        fortPrefab.transform.localScale = placeObj.transform.localScale;
        fortPrefab.SetActive(true);
        fortPrefab.name = placeObj.name;
        GameObject.DestroyImmediate(placeObj);
    }

    public void initGameEnemyFort(int level=0)
    {
        // GetIndexByType derives the index from the level. The enemy fort changes only on levels
        // that are multiples of 20 and whose index differs from the one shown; for example, 40
        // goes on and 41 returns.
        int index = BuildModel.Instance.GetIndexByType(1,level);
        if (index == BuildModel.Instance.GameEnemyFortIndex||level%20!=0)
        {
            return;
        }
        // After this clamp the index selects the element directly, not minus one as for the
        // player's forts, so 3 selects the fourth prefab.
        if (index - 1 > 2)
        {
            index = 3;
        }
        GameObject fortPrefab = GameObject.Instantiate(gameEnemyFortPrefabBox[index]);
        GameObject placeObj = gameEnemyFortParent.transform.Find("fort").gameObject;
        fortPrefab.transform.SetParent(gameEnemyFortParent.transform);
        fortPrefab.transform.localPosition = placeObj.transform.localPosition;
        fortPrefab.transform.localRotation = placeObj.transform.localRotation;
        fortPrefab.transform.localScale = placeObj.transform.localScale;
        fortPrefab.SetActive(true);
        fortPrefab.name = placeObj.name;
        GameObject.DestroyImmediate(placeObj);
        BuildModel.Instance.GameEnemyFortIndex = index;
    }
    public void initMap()
    {
        initMainMap();
    }

    private void initMainMap()
    {
        // Uses type 2 with level 0. The result is capped at 2 and then selects both the map prefab
        // and the ground material at the same element.
        int index = BuildModel.Instance.GetIndexByType(2, 0);
        if (index == BuildModel.Instance.MainMapIndex)
        {
            return;
        }
        if (index > 2)
        {
            index = 2;
        }
        GameObject mapPrefab = GameObject.Instantiate(mainMapPrefabBox[index ]);
        GameObject placeObj = mainMapParent.transform.Find("mainMap").gameObject;
        // The ground renderer sits at ground/6001 under the parent. map_material_arr is shared
        // with initGameMap, so element n gives the same ground material in both scenes.
        GameObject ground = mainMapParent.transform.Find("ground").Find("6001").gameObject;
        ground.GetComponent<Renderer>().material = map_material_arr[index];
        mapPrefab.transform.SetParent(mainMapParent.transform);
        mapPrefab.transform.localPosition = placeObj.transform.localPosition;
        mapPrefab.transform.localRotation = placeObj.transform.localRotation;
        mapPrefab.transform.localScale = placeObj.transform.localScale;
        mapPrefab.SetActive(true);
        mapPrefab.name = placeObj.name;
        GameObject.DestroyImmediate(placeObj);
        BuildModel.Instance.MainMapIndex = index;
    }

    public void initGameMap(int level=0)
    {
        // Same as initMainMap, but with type 3, the given level, and its own prefab array, stored
        // index and gameMap placeholder.
        int index = BuildModel.Instance.GetIndexByType(3,level);
        if (index == BuildModel.Instance.GameMapIndex)
        {
            return;
        }
        if (index > 2)
        {
            index = 2;
        }
        GameObject mapPrefab = GameObject.Instantiate(gameMapPrefabBox[index]);
        GameObject placeObj = gameMapParent.transform.Find("gameMap").gameObject;
        GameObject ground = gameMapParent.transform.Find("ground").Find("6001").gameObject;
        ground.GetComponent<Renderer>().material = map_material_arr[index];
        mapPrefab.transform.SetParent(gameMapParent.transform);
        mapPrefab.transform.localPosition = placeObj.transform.localPosition;
        mapPrefab.transform.localRotation = placeObj.transform.localRotation;
        mapPrefab.transform.localScale = placeObj.transform.localScale;
        mapPrefab.SetActive(true);
        mapPrefab.name = placeObj.name;
        GameObject.DestroyImmediate(placeObj);
        BuildModel.Instance.GameMapIndex = index;
    }

    /// <summary>
    /// Spawns one effect of the given type at the world position of every current soldier in the
    /// four groups.
    /// </summary>
    public void soldierUpgrade(int type)
    {
        for (int i = 0; i < bowmanBoxParent.transform.childCount; i++)
        {
            GameObject child = bowmanBoxParent.transform.GetChild(i).gameObject;
            EffectControl.Instance.CreateShengji(child.transform.position,type);
        }
        for (int i = 0; i < capsuleBoxParent.transform.childCount; i++)
        {
            GameObject child = capsuleBoxParent.transform.GetChild(i).gameObject;
            EffectControl.Instance.CreateShengji(child.transform.position, type);
        }
        for (int i = 0; i < infantryBoxParent.transform.childCount; i++)
        {
            GameObject child = infantryBoxParent.transform.GetChild(i).gameObject;
            EffectControl.Instance.CreateShengji(child.transform.position, type);
        }
        for (int i = 0; i < bigmanBoxParent.transform.childCount; i++)
        {
            GameObject child = bigmanBoxParent.transform.GetChild(i).gameObject;
            EffectControl.Instance.CreateShengji(child.transform.position, type);
        }
    }
}
