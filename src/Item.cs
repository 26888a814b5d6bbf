/*
 * Item holds one stack of an inventory item: its library id, a count, a durability, a ground
 * position and a list of effect values. Quantity is changed through take, give and have. addEffect
 * merges effects by id, and the lookups scan the list in order and stop at the first match. equip
 * and unequip pass the unit to every effect in the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Item
{
	public ItemLibrary.ITEM id;
	/// <summary>
	/// guid is excluded from serialization. Of the constructors, only the id constructor and the
	/// copy constructor assign it.
	/// </summary>
	[NonSerialized, DoNotSerialize]
	public System.Guid guid;
	
	public int quantity;

	public int durability;
	
	public SerializableVector3 groundPosition= Vector3.zero;
	
	// effects
	public List<ItemEffectValue> effects = new List<ItemEffectValue>();

	public Item()
	{
	}

	public Item (ItemLibrary.ITEM id_)
	{
		id = id_;
		guid = Guid.NewGuid();
	}

	/// <summary>
	/// The copy gets its own copies of the source's effects, with the units they already healed, so
	/// changing either item leaves the other as it is.
	/// </summary>
	public Item (Item item)
	{
		id = item.id;
		// The copy keeps its source's guid rather than getting a new one, so both items carry the
		// same identifier.
		guid = item.guid;
		quantity = item.quantity;
		durability = item.durability;
		groundPosition = item.groundPosition;
		foreach (ItemEffectValue effect in item.effects)
		{
			ItemEffectValue copy = effect.clone();
			copy.alreadyHeals.AddRange(effect.alreadyHeals);
			effects.Add(copy);
		}
	}

	public int take (int nb)
	{
		// The amount taken is clamped to what is held. With quantity 3, take(5) returns 3 and
		// leaves quantity at 0.
		int nbTaken = nb;
		if (nb > quantity)
			nbTaken = quantity;
		
		quantity -= nbTaken;
		
		return nbTaken;
	}
	
	public void give (int nb)
	{
		quantity += nb;
	}

	public bool have (int nb)
	{
		if (quantity >= nb)
			return true;
		
		return false;
	}

	public void addEffects(Item item)
	{
		// Clones are appended without merging by id, so an id already present can appear twice;
		// the lookups then only see the first entry. The source's alreadyHeals entries are not
		// added, unlike in the copy constructor.
		foreach (ItemEffectValue effect in item.effects)
		{
			effects.Add(effect.clone());
		}
	}

	public void addEffect (ItemLibrary.ITEM_EFFECT id, float value)
	{
		addEffect(id, value, 0);
	}
	
	public void addEffect (ItemLibrary.ITEM_EFFECT id, float value, float value2)
	{
		// An existing effect with the same id is accumulated rather than duplicated. An effect at
		// 3 followed by addEffect(id, 2) ends at 5.
		foreach (ItemEffectValue effect in effects)
		{
			if (effect.id == id)
			{
				effect.effectValue += value;
				effect.effectValue2 += value2;
				return;
			}
		}
		
		ItemEffectValue newEffect = new ItemEffectValue (id);
		newEffect.effectValue = value;
		newEffect.effectValue2 = value2;
		effects.Add(newEffect);
	}

	public float getEffect (ItemLibrary.ITEM_EFFECT id)
	{
		foreach (ItemEffectValue effect in effects)
		{
			if (effect.id == id)
			{
				return effect.effectValue;
			}
		}

		// -1 means not found, which can't be told apart from a stored value of -1; hasEffect
		// answers presence on its own.
		return -1;
	}

	public ItemEffectValue getEffectValue (ItemLibrary.ITEM_EFFECT id)
	{
		foreach (ItemEffectValue effect in effects)
		{
			if (effect.id == id)
			{
				return effect;
			}
		}
		
		return null;
	}

	
	
	public bool hasEffect (ItemLibrary.ITEM_EFFECT id)
	{
		foreach (ItemEffectValue effect in effects)
		{
			if (effect.id == id)
			{
				return true;
			}
		}
		
		return false;
	}

	public void clearEffects ()
	{
		// A new list is assigned instead of clearing the old one, so any code still holding the
		// previous list keeps its entries.
		effects = new List<ItemEffectValue>();
	}

	public void equip(Unit unit)
	{
		foreach (ItemEffectValue effect in effects)
		{
			effect.equip(unit);
		}	
	}

	public void unequip(Unit unit)
	{
		foreach (ItemEffectValue effect in effects)
		{
			effect.unequip(unit);
		}	
	}
}
