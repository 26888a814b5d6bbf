/*
 * Keeps the player's inventory and the firecamp flag on the Player-tagged object, and saves or
 * loads them through BagIOS with BinaryFormatter. newMap starts a fresh, initialized inventory.
 * loadMap pads the item list with empty items up to GameConfig.nbItemInventory.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Bag : MonoBehaviour
{
    public bool hasUsedFirecamp = false;

    public Inventory inventory;

    ////SAVE LOAD
    public void save()
    {
        BagIOS data = new BagIOS(this);
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = File.Create(Singleton<GameSave>.Instance.getPathPlayer() + "/bag.txt");
        formatter.Serialize(file, data);
        file.Close();
        Debug.Log("Save Bag");
    }

    public void load()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = File.Open(Singleton<GameSave>.Instance.getPathPlayer() + "/bag.txt", FileMode.Open);
        BagIOS data = (BagIOS)formatter.Deserialize(file);
        file.Close();
        data.load(this);
        Debug.Log("Load Bag");
    }

    public void loadMap()
    {
        Debug.Log("Load Bag Map");

        // Each pass adds at most one empty item, and only when the count equals i. For example,
        // one item with a size of 3 grows to three; a longer list is left as is.
        for (int i = 0; i < GameConfig.nbItemInventory; i++)
        {
            if (GetInventory().items.Count == i)
            {
                GetInventory().items.Add(ItemLibrary.getEmpty());
            }
        }
    }

    public static Bag GetInstance()
    {
        return GameObject.FindGameObjectWithTag("Player").GetComponent<Bag>();
    }

    public static Inventory GetInventory()
    {
        // Repeats the tag lookup on every call.
        return GetInstance().inventory;
    }

    public void newMap()
    {
        inventory = new Inventory();
        inventory.init();
    }
}

[System.Serializable]
public class BagIOS
{
    public bool hasUsedFirecamp = false;

    public Inventory inventory;

    public BagIOS(Bag go)
    {
        hasUsedFirecamp = go.hasUsedFirecamp;
        inventory = go.inventory;
    }

    public void load(Bag go)
    {
        go.hasUsedFirecamp = hasUsedFirecamp;

        go.inventory = inventory;
    }
}
