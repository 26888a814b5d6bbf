/*
 * Keeps a persistent singleton list of character names and hands out one at random. Awake fills
 * the list with a block of male names and then a block of female names, 106 entries in all.
 * getName draws from the whole list without regard to gender, so callers get a name only after
 * Awake has run. Callers that need a specific gender cannot ask for one through this class.
 */
using System.Collections.Generic;

public class NameLibrary : UnitySingletonPersistent<NameLibrary>
{
	/// <summary>
	/// The pool that getName draws from. It starts empty, so a call to getName before Awake would
	/// index into an empty list.
	/// </summary>
	public List<string> names = new List<string>();

    /// <summary>
    /// Appends to the list without clearing it first. Each extra call to Awake would add all 106
    /// names again, which changes nothing about the odds but doubles the size of the list.
    /// </summary>
    public override void Awake()
    {

        // Male names
        names.Add("Merek");
        names.Add("Carac");
        names.Add("Ulric");
        names.Add("Tybalt");
        names.Add("Borin");
        names.Add("Sadon");
        names.Add("Terrowin");
        names.Add("Rowan");
        names.Add("Forthwind");
        names.Add("Althalos");
        names.Add("Fendrel");
        names.Add("Brom");
        names.Add("Hadrian");
        names.Add("Benedict");
        names.Add("Gregory");
        names.Add("Peter");
        names.Add("Henry");
        names.Add("Frederick");
        names.Add("Walter");
        names.Add("Thomas");
        names.Add("Arthur");
        names.Add("Bryce");
        names.Add("Donald");
        names.Add("Leofrick");
        names.Add("Lief");
        names.Add("Barda");
        names.Add("Rulf");
        names.Add("Robin");
        names.Add("Gavin");
        names.Add("Ronald");
        names.Add("Jarin");
        names.Add("Cassius");
        names.Add("Leo");
        names.Add("Cedric");
        // "Gavin" is added twice, at index 28 and index 34. It therefore has two chances in 106 of
        // being picked, while every other name has one.
        names.Add("Gavin");
        names.Add("Peyton");
        names.Add("Josef");
        names.Add("Janshai");
        names.Add("Doran");
        names.Add("Asher");
        names.Add("Quinn");
        names.Add("Zane  ");
        names.Add("Xalvador");
        names.Add("Favian");
        names.Add("Destrian");
        names.Add("Dain");
        names.Add("Berinon");

        // Female names
        names.Add("Millicent");
        names.Add("Alys");
        names.Add("Ayleth");
        names.Add("Anastas");
        names.Add("Alianor");
        names.Add("Cedany");
        names.Add("Ellyn");
        names.Add("Thea");
        names.Add("Jacquelyn");
        names.Add("Gloriana");
        names.Add("Arabella");
        names.Add("Elizabeth");
        names.Add("Hildegard");
        names.Add("Brunhild");
        names.Add("Adelaide");
        names.Add("Alice");
        names.Add("Beatrix");
        names.Add("Cristiana");
        names.Add("Eleanor");
        names.Add("Emeline");
        names.Add("Isabel");
        names.Add("Juliana");
        names.Add("Margaret");
        names.Add("Matilda");
        names.Add("Mirabelle");
        names.Add("Rose");
        names.Add("Helena");
        names.Add("Guinevere");
        names.Add("Isolde");
        names.Add("Maerwynn");
        names.Add("Muriel");
        names.Add("Winifred");
        names.Add("Godiva");
        names.Add("Catrain");
        names.Add("Angmar");
        names.Add("Gussalen");
        names.Add("Jasmine");
        names.Add("Josselyn");
        names.Add("Maria");
        names.Add("Victoria");
        names.Add("Gwendolynn");
        names.Add("Enndolynn");
        names.Add("Janet");
        names.Add("Luanda");
        names.Add("Krea");
        names.Add("Rainydayas");
        names.Add("Atheena");
        names.Add("Dimia");
        names.Add("Aleida");
        names.Add("Ariana");
        names.Add("Alexia");
        names.Add("Katelyn");
        names.Add("Katrina");
        names.Add("Loreena");
        names.Add("Kaylein");
        names.Add("Seraphina");
        names.Add("Duraina");
        names.Add("Ryia");
        names.Add("Farfelee");

    }

    public string getName()
	{
		// names.Count is passed as the upper bound of the draw. The indexer only accepts values
		// from 0 to Count-1, which is 0 to 105 for the full list.
		int index = RandomConfig.Range (0, names.Count);
		return names[index];
	}




}
