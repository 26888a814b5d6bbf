/*
 * Tags a unit's buff or status icon with its kind. delete only deactivates the object; it does not
 * destroy it.
 */
using UnityEngine;

public class HexaUIUnitBuffFX : MonoBehaviour
{
	public enum FX
	{
		Armor,
		Stun,
		Sleep,
		Bleeding,
		Confuse,
		StandardBearer,
		Crippling,
		ScoutEagle,
		Dazzle,
		Weakness,
		Poison,
		Invisible,
		Guard,
		Vigilance,
		Banner,
		Protection,
        BannerProt,
        BannerStrength,
        Agility,
        Pact
	}
	
	public FX				currentFX;
	
	public void delete()
	{
		gameObject.SetActive(false);
	}
}
