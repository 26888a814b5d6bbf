/*
 * Keeps a static registry of item definitions (ItemSetup objects) and offers static helpers that
 * build, price, classify and use items by their ITEM id. Awake fills the registry and the
 * per-level rune effect objects, so it must run before any static lookup; until then setups is
 * null. Every lookup scans the list through getItemSetup, which falls back to the EMPTY entry for
 * unknown ids. Using an item follows one of two paths: canUse/use with a unit type for items
 * applied to one army unit, or canUse/use without one for items acting on the floor or the whole
 * group. Each use re-checks its canUse, takes the item out of the Bag inventory and then updates
 * units and windows.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemLibrary : UnitySingletonPersistent<ItemLibrary>
{
	/// <summary>
	/// Members without a value take the previous value plus one, so the groups fill in order. For
	/// example, RECYCLE_TOOLS is 10, SCROLL_DEV is 19, UNIQUE_HEN is 39 and CUSTOM is 93. Adding a
	/// member inside a group shifts the later members of that group. Adding one before UNIQUE_HEN
	/// would make it 40, the same value as FOOD_BREAD, and C# allows such duplicate values without
	/// error.
	/// </summary>
	public enum ITEM
	{
		EMPTY = 0,

		/// <summary>
		/// Pour les quêtes
		/// </summary>
		GOLD = 1,
		LOCKPICK = 2,
		FIRECAMP = 3,
		DIAMOND = 4,
		ANVIL = 5, // Objet desuet, ne peut plus être obtenu mais on le conserve pour ne pas flinguer les loots existants.

		RECYCLE_BOOK = 6,
		RECYCLE_DISHES,
		RECYCLE_JEWEL,
		RECYCLE_SILK,
		RECYCLE_TOOLS,

		CRAFT_LEATHER = 11,
		CRAFT_CLOTH,
		CRAFT_WOOD,

		SCROLL_REZ = 14,
		SCROLL_TP,
		SCROLL_XP,
		SCROLL_RUNAWAY,
		SCROLL_DISMISS,
		SCROLL_DEV,

		UNIQUE_LANTERN = 20,
		UNIQUE_SHOVEL,
		UNIQUE_FISHING_ROD,

		UNIQUE_MAP,
		UNIQUE_COMPASS,
		UNIQUE_BOOKOFBLUFF,
		UNIQUE_BOOKOFSELLER,
		UNIQUE_BOOKOFCORRUPT,
		UNIQUE_PENDULUM,
		UNIQUE_BOOTS,
		UNIQUE_PILLOW,
		UNIQUE_HORSESHOE,
		UNIQUE_AMULET_STRENGTH,
		UNIQUE_RINGXP,
		UNIQUE_FOUR_LEAF_CLOVER,
		UNIQUE_HEADSTATUE,
		UNIQUE_SPYGLASS,
		UNIQUE_HEARTFRAG,
		UNIQUE_EGG,
		UNIQUE_HEN,

		FOOD_BREAD = 40,
		FOOD_MEAT,
		FOOD_MEATPOISON,
		FOOD_FISH,
		FOOD_ALCOOL,
		FOOD_APPLE,
		FOOD_CHEESE_1,
		FOOD_CHEESE_2,
		FOOD_CHEESE_3,
		FOOD_BEER,
		FOOD_MUSHROOM_1,
		FOOD_MUSHROOM_2,
		FOOD_MUSHROOM_3,
		FOOD_MUSHROOM_4,
		FOOD_MUSHROOM_5,
		FOOD_MUSHROOM_6,
		FOOD_MUSHROOM_7,
		FOOD_MUSHROOM_8,
		FOOD_MUSHROOM_9,
		FOOD_MUSHROOM_10,

		CRAFT_IRON = 60,
		CRAFT_COPPER,
		CRAFT_SILVER,
		CRAFT_GOLD,

		POTION_PA = 64,
		POTION_HEAL,
		POTION_SPEED,
		POTION_STRENGTH,
		POTION_INVISIBILITY,
		POTION_ROBUSTNESS,
		POTION_AGILITY,


		RUNE_WEAPON_LVL1 = 71,
		RUNE_WEAPON_LVL2,
		RUNE_WEAPON_LVL3,
		RUNE_WEAPON_LVL4,
		RUNE_WEAPON_LVL5,

		RUNE_ARMOR_LVL1,
		RUNE_ARMOR_LVL2,
		RUNE_ARMOR_LVL3,
		RUNE_ARMOR_LVL4,

		RUNE_RING_LVL1,
		RUNE_EXODIA,

		SPE_HERO,
		SPE_SPEARMAN,
		SPE_ARCHER,
		SPE_PALADIN,
		SPE_CROSSBOWMAN,
		SPE_STANDARDBEARER,
		SPE_SCOUT,
		SPE_ASSASSIN,
		SPE_ALCHEMIST,
		SPE_MAGE,
		SPE_DARKDRUID,

		CUSTOM
	}

	/// <summary>
	/// Each setup carries one of these as its category. isOfCategory, getItemsByCategory, isOnce
	/// and the FOOD branches of canUse/use compare against it.
	/// </summary>
	public enum ITEM_TYPE
	{
		NONE,
		GOLD, // argent en pièce
		GOLD_ITEM, // coffre
		POTION, // potion uniquement
		SPECIAL, // permet d'apprendre des spécialisations
		SCROLL, // parchemin d'action
		UNIQUE, // item unique, pas plus d'un
		FOOD, // nouriture du héron
		MUSHROOM, // champignon pour plusieurs recettes
		CRAFT, // Objet craftable dans les bonus
		RUNE, // Items pour bonus Magien
		SPE_MERCENARIES // Objet pour devenir des mercenaire en plus
	}

	// preview effect
	// targeted / untargeted
	// overTime / once
	// applyOnUnit / applyOnBattle / applyOnQuest
	public enum ITEM_EFFECT
	{
		/// <summary>
		/// NONE is 0 and the rest count up from ADD_PA = 1. Items hold values keyed by these, read
		/// through getEffect and getEffectValue.
		/// </summary>
		NONE,
		ADD_PA = 1,       // nombre fixe en combat		(ex: + 2 PA par tour)
		HEAL,             // nombre fixe hors combat		(ex: + 5 Life PV en une fois)
		HEAL_RANDOM_HIDE, // nombre random hors combat	(ex: + 5 <=> 12 mais un seul résultat et inconnu avant utilisation)
		DAMAGE,           // nombre fixe hors combat		(ex: PV - 5)
		DAMAGE_RANDOM_HIDE,
		HEAL_OR_DAMAGE_RANDOM_HIDE,
		INC_MOVE_TURN,    // nombre fixe en combat		(ex: +1 PM pour un tour)
		INC_STRENGTH_TURN,// nombre fixe en combat		(ex: +1 force pour un tour)
		INVISIBLE,		  // flag en combat				(ex: X ne peut plus etre visé tant que le flag =)
		ADD_ARMOR,		// nombre fixe hors combat 		(ex: + 10 points d'armure en une fois)
		ADD_ARMOR_INC_DODGE,
		INC_STRENGTH,     // nombre fixe en permanent		(ex: + 1 force de manière permanente)
		INC_STRENGTH_BATTLE,
		INC_CRITICAL,     // pourcentage en permanent		(ex: + 10% de critique en permanent)
		INC_DODGE,        // pourcentage en permanant		(ex: + 5% d'esquive en permanent)
		INC_ACCURACY,	  // pourcentage en permanent		(ex: + 1000% de précision en permanent)
		INC_MOVE,	      // nombre fixe en permanent		(ex: + 1 PM en permanent)
		INC_MOVE_BATTLE,
		INC_RANGE,   
		INC_PA,   
		REZ,
		DODGE_INC_STRENGTH,
		HEALTH_INC_CRITICAL,
		KNOCKBACK,

		// cas special
		AUTO_DEFENSE_MOD,
		VIGILANCE_AUTO,	  // Auto vigilance
		GUARD_AUTO,		  // Auto guard

		// stackeable on target
		INC_DMG_CRITICAL,
		BLEEDING,
		BLEEDING_BEAR,
		STUN,			// stun
		POISON,			// 1 round
		CONFUSE,		// non stackeable // 3 rounds
		BLIND,	
		CRIPPLE,
		IGNORE_ARMOR,	
		BREAK_ARMOR,

		COOLDOWN,

		NO_STRENGTH_STUN,
		LIFE_STEAL,

		PA_COST_STUN,
		MAX_DAMAGE,

		NO_MISS,
		MIDDLE_LIFE,
		CRITICAL_STUN,
		CRITICAL_LIFE_STEAL,
		INC_HP,
		DEC_MOVE_ADD_ARMOR,
		INC_PERCENT_LIFE,
		ADD_ARMOR_REGEN_ARMOR,
		DEC_HP_ADDARMOR,
		DEC_MOVE_INC_HP,
		DEC_HP_INC_STRENGTH,
		REGEN_ARMOR,
		REDUICE_DAMAGE,
		IMMUNE_CRITICAL,
		IMMUNE_STUN,
		IMMUNE_AGGRO_OPPORTUNITY,
		MAX_DAMAGE_IF_NOT_BACKSTAB,
		DAMAGE_BY_RANGE,
		PERCENT_XP,
		TELEPORT,
		TELEPORT_END_TURN,
		TELEPORT_INC_MOVE,
		INC_POWER_CRITICAL,
		INC_INCOMING_DMG,
		INC_INCOMING_DMG_INC_STRENGTH,
		SKILL_NO_PA,
		DEC_ACCURACY_INC_STRENGTH,
		INC_HP_DEC_STRENGTH,
		DEAL_DMG_AREA_ENDTURN,
		HEAL_ENDTURN,
		ADD_ARMOR_DEAL_DMG_ENDTURN,
		DEAL_DMG_ENDTURN,
		DISMISS,
		XP,
		GROUP_HEAL,
		ADD_ARMOR_MAGIC,
		NEXT_ATK_CRITICAL
	}

	/// <summary>
	/// Null until Awake runs. The list order is the order getItemSetup scans, so the first setup
	/// with a given id wins. getItemsByCategory also returns its ids in this order.
	/// </summary>
	public static List<ItemSetup> setups;

	/// <summary>
	/// One effect object per rune level, created in Awake and reached through the singleton
	/// instance, not statically.
	/// </summary>
	public ItemEffectArmorLvl1 effectArmorLvl1;
	public ItemEffectArmorLvl2 effectArmorLvl2;
	public ItemEffectArmorLvl3 effectArmorLvl3;
	public ItemEffectArmorLvl4 effectArmorLvl4;

	public ItemEffectWeaponLvl1 effectWeaponLvl1;
	public ItemEffectWeaponLvl2 effectWeaponLvl2;
	public ItemEffectWeaponLvl3 effectWeaponLvl3;
	public ItemEffectWeaponLvl4 effectWeaponLvl4;
	public ItemEffectWeaponLvl5 effectWeaponLvl5;

	public ItemEffectRingLvl1 effectRingLvl1;

	public ItemEffectExodia effectExodia;

	public override void Awake()
	{
		base.Awake();

		this.effectArmorLvl1 = new ItemEffectArmorLvl1();
		this.effectArmorLvl2 = new ItemEffectArmorLvl2();
		this.effectArmorLvl3 = new ItemEffectArmorLvl3();
		this.effectArmorLvl4 = new ItemEffectArmorLvl4();

		this.effectWeaponLvl1 = new ItemEffectWeaponLvl1();
		this.effectWeaponLvl2 = new ItemEffectWeaponLvl2();
		this.effectWeaponLvl3 = new ItemEffectWeaponLvl3();
		this.effectWeaponLvl4 = new ItemEffectWeaponLvl4();
		this.effectWeaponLvl5 = new ItemEffectWeaponLvl5();

		this.effectRingLvl1 = new ItemEffectRingLvl1();

		this.effectExodia = new ItemEffectExodia();

		// ItemEmpty must stay in this list. getItemSetup answers any unknown id by looking up
		// EMPTY, so without an EMPTY entry that lookup would recurse until the stack overflows.
		setups = new List<ItemSetup> {
			new ItemRecycleDishes(),
			new ItemRecycleJewel(),
			new ItemRecycleBook(),
			new ItemRecycleSilk(),
			new ItemRecycleTools(),
			new ItemCloth(),
			new ItemLeather(),
			new ItemIron(),
			new ItemSilver(),
			new ItemGold(),
			new ItemScrollRez(),
			new ItemScrollTP(),
			new ItemScrollXP(),
			new ItemScrollRunaway(),
			new ItemScrollDismiss(),
			new ItemScrollDev(),
			new ItemAlcohol(),
			new ItemBread(),
			new ItemMeat(),
			new ItemMeatPoison(),
			new ItemFish(),
			new ItemApple(),
			new ItemMushroom1(),
			new ItemMushroom2(),
			new ItemMushroom3(),
			new ItemMushroom4(),
			new ItemMushroom5(),
			new ItemMushroom6(),
			new ItemMushroom7(),
			new ItemMushroom8(),
			new ItemMushroom9(),
			new ItemMushroom10(),
			new ItemPotionHeal(),
			new ItemPotionStrength(),
			new ItemPotionSpeed(),
			new ItemPotionPA(),
			new ItemPotionInvisibility(),
			new ItemPotionRobustness(),
			new ItemPotionAgility(),
			new ItemCheese1(),
			new ItemCheese2(),
			new ItemCheese3(),
			new ItemBeer(),
            new ItemMoney(),
			new ItemLockpick(),
			new ItemFirecamp(),
			new ItemLantern(),
			new ItemFishingRod(),
			new ItemShovel(),
			new ItemMap(),
			new ItemCompass(),
			new ItemBookofbluff(),
			new ItemBookofseller(),
			new ItemBookOfCorrupt(),
			new ItemPendulum(),
			new ItemBoots(),
			new ItemPillow(),
			new ItemRingxp(),
			new ItemHorseshoe(),
			new ItemFourLeafClover(),
			new ItemAmuletStrength(),
			new ItemHeadStatue(),
			new ItemSpyGlass(),
			new ItemHeartFrag(),
			new ItemEgg(),
			new ItemHen(),

			new ItemEmpty(),

			// Rune Items
			new ItemRuneArmorLvl1(),
			new ItemRuneArmorLvl2(),
			new ItemRuneArmorLvl3(),

			new ItemRuneWeaponLvl1(),
			new ItemRuneWeaponLvl2(),
			new ItemRuneWeaponLvl3(),
			new ItemRuneWeaponLvl4(),
			new ItemRuneWeaponLvl5(),

			new ItemRuneRingLvl1(),
			new ItemRuneExodia(),

			// Spe Items
			new ItemSpeAlchemist(),
			new ItemSpeArcher(),
			new ItemSpeAssassin(),
			new ItemSpeCrossbowman(),
			new ItemSpeDarkdruid(),
			new ItemSpeHero(),
			new ItemSpeMage(),
			new ItemSpePaladin(),
			new ItemSpeScout(),
			new ItemSpeSpearman(),
			new ItemSpeStandardbearer(),
		};

	}

	/// <summary>
	/// Linear scan over setups that returns the first setup whose id matches. Any id not registered
	/// resolves to the EMPTY setup, so callers get a default entry rather than an error.
	/// </summary>
	public static ItemSetup getItemSetup(ITEM id)
	{
		foreach (ItemSetup setup in setups)
		{
			if (setup.id == id)
			{
				return setup;
			}
		}
		// This is a single extra pass when EMPTY is registered, because the second call finds it
		// directly.
		return getItemSetup(ITEM.EMPTY);
	}

	// Fonction utilsée pour recupérer la liste des items d'une categorie pour pouvoir en choisir un entre les trucs.
	public static List<ITEM> getItemsByCategory(ITEM_TYPE id)
	{
		// Collects registered ids whose setup category matches, in registry order. isOfCategory
		// resolves each id again, so the cost grows with the square of the list size. A category
		// with no setups yields an empty list.
		List<ITEM> choice = new List<ITEM>();
		foreach (ItemSetup setup in setups)
		{
			if (isOfCategory(setup.id, id))
			{
				choice.Add(setup.id);
			}
		}
		return choice;
	}


	/// <summary>
	/// Builds the same id list as getItemsByCategory and then picks one at random. It returns a
	/// quantity-1 item, or an EMPTY item with quantity 0 when no setup has that category.
	/// </summary>
	public static Item getItemByCategory(ITEM_TYPE id)
	{
		List<ITEM> choice = new List<ITEM>();
		foreach (ItemSetup setup in setups)
		{
			if (isOfCategory(setup.id, id))
			{
				choice.Add(setup.id);
			}
		}
		if (choice.Count == 0)
		{
			return get(ITEM.EMPTY, 0);
		}
		// Shuffle reorders the list in place, and the first entry after it is the pick.
		choice.Shuffle();

		return get(choice[0], 1);
	}

	/// <summary>
	/// Quantity 0 lets callers tell "nothing" apart from a real item through the count as well as
	/// the id.
	/// </summary>
	public static Item getEmpty()
	{
		return get(ITEM.EMPTY, 0);
	}

	/// <summary>
	/// Resolves the setup, builds a fresh Item with make() and gives it nb units, which defaults to
	/// 1.
	/// </summary>
	public static Item get(ITEM itemID, int nb = 1)
	{
		ItemSetup setup = getItemSetup(itemID);
		if (setup == null)
		{
			Debug.LogWarning("Item : Setup object not found ! : " + itemID);
			return getEmpty();
		}
		Item final = setup.make();
		final.give(nb);
		return final;
	}

	/// <summary>
	/// Unlike get, the item is built through the setup's loot(boost, needItem). Its count comes
	/// from setup.getQty(qtMin, qtMax) scaled by qtyMultiplier.
	/// </summary>
	public static Item loot(ITEM itemID, float qtyMultiplier, bool needItem, int qtMin, int qtMax, int boost)
	{
		ItemSetup setup = getItemSetup(itemID);
		if (setup == null)
		{
			Debug.LogWarning("Item : Setup object not found !");
			return getEmpty();
		}

		Item final = setup.loot(boost, needItem);
		int nb = setup.getQty(qtMin, qtMax);
		// Mathf.RoundToInt sends halves to the even integer. With nb 3 and a multiplier of 1.5,
		// the 4.5 gives 4; with nb 5, the 7.5 gives 8. A multiplier of 0 gives a zero-quantity
		// item.
		final.give(Mathf.RoundToInt(nb * qtyMultiplier));
		return final;
	}

	/// <summary>
	/// Every case, the default included, currently yields black (0, 0, 0), so the effect passed in
	/// does not change the result.
	/// </summary>
	public static Color getColorEffect(ITEM_EFFECT effect)
	{
		switch (effect)
		{
			case ITEM_EFFECT.ADD_ARMOR: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.HEAL: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_ACCURACY: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_CRITICAL: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_DODGE: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_MOVE: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_RANGE: return new Color(0f, 0f, 0f);
			case ITEM_EFFECT.INC_STRENGTH: return new Color(0f, 0f, 0f);
			default: return new Color(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// The icon comes from the registry, not from the item, so an unregistered id shows the EMPTY
	/// setup's icon.
	/// </summary>
	public static string getIcon(Item item)
	{
		return getItemSetup(item.id).icon;
	}

	public static string getIcon(ITEM id)
	{
		return getItemSetup(id).icon;
	}

	public static bool canBeUsedByUnit(ITEM id, BattleConfig.UnitType unit)
	{
		return false;
	}

	/// <summary>
	/// Compares the category of the resolved setup. An unregistered id is tested with the EMPTY
	/// setup's category.
	/// </summary>
	public static bool isOfCategory(ITEM id, ITEM_TYPE category)
	{
		ItemSetup setup = getItemSetup(id);
		if (setup.category == category)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only items whose setup category is RUNE count as once-only.
	/// </summary>
	public static bool isOnce(ITEM id)
	{
		ItemSetup setup = getItemSetup(id);
		switch (setup.category)
		{
			case ITEM_TYPE.RUNE: return true;
			default: return false;
		}
	}

	protected static int getCost(Item item)
	{
		ItemSetup setup = getItemSetup(item.id);
		return setup.cost;
	}


	/// <summary>
	/// Price checks run in order. A thief merchant buying the hen uses a fixed WorldConfig price.
	/// If not, owning the seller's book raises the price to cost / 1.5. Otherwise the price is half
	/// the cost. Both are rounded up: cost 10 gives 7 with the book and 5 without, and cost 7 gives
	/// 5 and 4.
	/// </summary>
	public static int getSellCost(ITEM id)
	{
		// The merchant is looked up only when one is open, since the transactions merchant can be
		// null outside a trade.
		if (UnitySingletonPersistent<UIGame>.Instance.transactions.merchant != null)
		{
			if (UnitySingletonPersistent<UIGame>.Instance.transactions.merchant.type == EventMerchant.MERCAHNT_TYPE.THIEF_MERCHANT)
			{
				if (id == ItemLibrary.ITEM.UNIQUE_HEN)
				{
					return WorldConfig.henSellCostThief;
				}
			}
		}
		// The inventory's get can return null or an EMPTY item, so both are treated as not owning
		// the book.
		Item bookOfSeller = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER);

		if (bookOfSeller != null && bookOfSeller.id != ItemLibrary.ITEM.EMPTY)
		{
			return Mathf.CeilToInt(getItemSetup(id).cost / 1.5f);
		}

		return Mathf.CeilToInt(getItemSetup(id).cost * 0.5f);
	}

	public static int getBuyCost(ITEM id)
	{
		// Multiplying an int cost by 1.0 and rounding up gives back the cost itself, so the buy
		// price is the full registry cost.
		return Mathf.CeilToInt(getItemSetup(id).cost * 1.0f);
	}

	/// <summary>
	/// Built directly rather than through the registry. It is one unit with zero durability and an
	/// ADD_ARMOR effect of 0.
	/// </summary>
	public static Item getEmptyArmor()
	{
		Item item = new Item();
		item.quantity = 1;
		item.durability = 0;
		item.addEffect(ITEM_EFFECT.ADD_ARMOR, 0);
		return item;
	}

	/// <summary>
	/// Only the seven potion ids pass; a null item and every other id return false.
	/// </summary>
	public static bool canBeUseInBattle(Item item)
	{
		if (item == null)
		{
			return false;
		}
		if (item.id == ITEM.POTION_HEAL
			   || item.id == ITEM.POTION_INVISIBILITY
			   || item.id == ITEM.POTION_PA
			   || item.id == ITEM.POTION_SPEED
			   || item.id == ITEM.POTION_STRENGTH
			   || item.id == ITEM.POTION_AGILITY
			   || item.id == ITEM.POTION_ROBUSTNESS)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Checks whether the item may be used on the army unit of the given type. It returns false
	/// when no such unit exists. Resurrection needs a dead unit (life 0 or less). The XP scroll
	/// needs unit.canXP(). Dismiss works on any unit except the hero. The heal potion needs a
	/// living unit below max life.
	/// </summary>
	public static bool canUse(Item item, BattleConfig.UnitType type)
	{
		Unit unit = Army.GetInstance().getUnit(type);
		if (unit == null)
		{
			return false;
		}
		if (item.id == ItemLibrary.ITEM.SCROLL_REZ
				 && unit.lifeCurrent <= 0)
		{
			return true;
		}

		if (item.id == ItemLibrary.ITEM.SCROLL_XP
				 && unit.canXP())
		{
			return true;
		}

		if (item.id == ItemLibrary.ITEM.SCROLL_DISMISS)
		{
			if (type != BattleConfig.UnitType.Hero)
			{
				return true;
			}
		}
		else if (item.id == ItemLibrary.ITEM.POTION_HEAL)
		{
			if (unit.lifeCurrent != unit.getInGameLifeMax() && unit.lifeCurrent > 0)
			{
				return true;
			}
		}
		else if (getItemSetup(item.id).category == ITEM_TYPE.FOOD)
		{
			// These foods are refused at full life. Other FOOD-category items stay usable at full
			// life, provided the unit is alive.
			if (item.id == ITEM.FOOD_ALCOOL
				 || item.id == ITEM.FOOD_APPLE
				 || item.id == ITEM.FOOD_BREAD
				 || item.id == ITEM.FOOD_FISH
				 || item.id == ITEM.FOOD_MEAT
				 || item.id == ITEM.POTION_HEAL)
			{
				if (unit.lifeCurrent >= unit.getInGameLifeMax())
				{
					return false;
				}
			}

			if (unit.lifeCurrent > 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Applies a unit-targeted item, re-checking canUse first so callers cannot skip the rules.
	/// life adds up the net life change (heals minus damage) and is sent to the team window for
	/// display.
	/// </summary>
	public static void use(Item item, BattleConfig.UnitType type)
	{
		Unit unit = Army.GetInstance().getUnit(type);
		if (unit == null)
		{
			return;
		}

		if (!canUse(item, type))
		{
			return;
		}

		int life = 0;
		// The use is recorded with MetaGame before any effect is applied or the item is consumed.
		MetaGame.GetInstance().useItem(type, item.id);
		if (item.id == ItemLibrary.ITEM.SCROLL_REZ)
		{
			Bag.GetInventory().consume(item);

			// Integer division already floors, so max life 15 revives at 7, and max life 1 revives
			// at 0. The clamp only matters when max life is 0 or less.
			int value = Mathf.FloorToInt((unit.getInGameLifeMax() / 2));
			if (value >= unit.getInGameLifeMax())
			{
				value = unit.getInGameLifeMax();
			}

			unit.lifeCurrent = value;
			UnitySingletonPersistent<UIGame>.Instance.teamWindow.useItem(value);

		} else if (item.id == ItemLibrary.ITEM.SCROLL_XP)
		{
			Bag.GetInventory().consume(item);
			// The XP amount is read from the item's XP effect. The unit gets it only inside the
			// callback given to addXP, so its XP changes when the team window invokes that
			// callback, not at this line.
			int nbXP = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.XP);

			UnitySingletonPersistent<UIGame>.Instance
				.teamWindow
				.addXP(nbXP, () =>
	   {
		   unit.addXP(nbXP);
		   UnitySingletonPersistent<UIGame>.Instance.teamWindow.refresh();
	   });
		} else if (item.id == ItemLibrary.ITEM.SCROLL_DISMISS)
		{
			Bag.GetInventory().consume(item);
			// canUse never lets the hero be dismissed, so the hero is always there to select after
			// the removal.
			Army.GetInstance().removeUnit(unit);

			UnitySingletonPersistent<UIGame>.Instance
				.teamWindow
				.selectUnit(Army.GetInstance().getUnit(BattleConfig.UnitType.Hero));
		} else if (item.id == ItemLibrary.ITEM.POTION_HEAL)
		{
			Bag.GetInventory().consume(item);
			int value = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.HEAL);
			// A heal value of zero or less is skipped, so the reported life change stays 0.
			if (value > 0)
			{
				unit.heal(value);
				life = life + value;
			}
			UnitySingletonPersistent<UIGame>.Instance.teamWindow.useItem(life);
		} else if (getItemSetup(item.id).category == ITEM_TYPE.FOOD)
		{
			Bag.GetInventory().consume(item);
			int value = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.HEAL);
			if (value > 0)
			{
				unit.heal(value);
				life = life + value;
			}
			// Only the presence of a positive value matters here. The healed amount is random: at
			// 12 of 20 life the range is called as Range(1, 9).
			value = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.HEAL_RANDOM_HIDE);
			if (value > 0)
			{
				int tmp = RandomConfig.Range(1, unit.getInGameLifeMax() - unit.lifeCurrent + 1);
				unit.heal(tmp);
				life = life + tmp;
			}
			// Damage goes through the army's damage routine rather than editing lifeCurrent, so
			// its other rules apply too.
			value = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.DAMAGE);
			if (value > 0)
			{
				Army.GetInstance().unitTakesDamages(unit.type, value);
				life = life - value;
			}

			value = (int)item.getEffect(ItemLibrary.ITEM_EFFECT.DAMAGE_RANDOM_HIDE);
			if (value > 0)
			{
				// The upper bound is at least 1, so a unit at 0 or 1 life calls Range(1, 1), while
				// a unit at 10 life calls Range(1, 10).
				int tot = unit.lifeCurrent < 2 ? 1 : unit.lifeCurrent;
				int tmp = RandomConfig.Range(1, tot);
				Army.GetInstance().unitTakesDamages(unit.type, tmp);
				life = life - tmp;
			}

			// A coin flip decides the branch: Range(0, 2) returning 0 means damage, and anything
			// else means heal. The ranges use life as left by the earlier effects, since one food
			// may carry several effects applied in this order.
			ItemEffectValue re = item.getEffectValue(ItemLibrary.ITEM_EFFECT.HEAL_OR_DAMAGE_RANDOM_HIDE);
			if (re != null)
			{
				if (RandomConfig.Range(0, 2) == 0)
				{
					int tot = unit.lifeCurrent < 2 ? 1 : unit.lifeCurrent;
					int tmp = RandomConfig.Range(1, tot);
					Army.GetInstance().unitTakesDamages(unit.type, tmp);
					life = life - tmp;
				} else
				{
					int tmp = RandomConfig.Range(1, unit.getInGameLifeMax() - unit.lifeCurrent + 1);
					unit.heal(tmp);
					life = life + tmp;
				}
			}

			UnitySingletonPersistent<UIGame>.Instance.teamWindow.useItem(life);
		}
		// Runs after every use that passed canUse, whichever branch applied it.
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.clean();
	}

	/// <summary>
	/// Group-level checks for items not aimed at one unit. The teleport scroll is refused on floor
	/// 8 and on Necropolis or Dev floors. The dev scroll is refused on floor 1 and on the same
	/// floor types. Any other item passes unless it carries a GROUP_HEAL effect.
	/// </summary>
	public static bool canUse(Item item)
	{
		if (item.id == ITEM.SCROLL_TP)
		{
			if (WorldFloorStore.GetInstance().floorCurrent == 8)
			{ // dernier etage
				return false;
			}

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis)
			{
				return false;
			}
			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Dev)
			{
				return false;
			}
		}

		if (item.id == ITEM.SCROLL_DEV)
		{
			if (WorldFloorStore.GetInstance().floorCurrent == 1)
			{ // premier etage
				return false;
			}

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis)
			{
				return false;
			}
			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Dev)
			{
				return false;
			}
		}

		ItemEffectValue reHeal = item.getEffectValue(ITEM_EFFECT.GROUP_HEAL);

		if (reHeal != null)
		{
			bool hasMemberToHeal = false;
			foreach (Unit unit in Army.GetInstance().units)
			{
				// Units at exactly 0 life are skipped. The loop stops at the first living unit
				// still below max life.
				if (unit.lifeCurrent != 0)
				{
					if (unit.lifeCurrent >= unit.getInGameLifeMax())
					{
						continue;
					}
					hasMemberToHeal = true;
					break;
				}
			}

			if (!hasMemberToHeal)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Uses an item on the current floor or group, re-checking canUse first. Items that match none
	/// of the branches below are left in the bag and change nothing.
	/// </summary>
	public static void use(Item item)
	{
		if (!canUse(item))
		{
			return;
		}

		if (item.id == ITEM.FIRECAMP)
		{
			Bag.GetInventory().consume(item);
			// Resting by campfire sets exhaustion to the rest-gain value, marks the rest as
			// outside the tavern, opens the REST window and flags the bag as having used a
			// campfire.
			WorldConfig.percentExhaust = WorldConfig.percentExhaustGainRest;
			WorldConfig.restInTavern = false;
			Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.REST);
			Bag.GetInstance().hasUsedFirecamp = true;
		} else if (item.id == ItemLibrary.ITEM.SCROLL_TP)
		{
			Bag.GetInventory().consume(item);
			// The teleport moves on through the current quest's exit, just as leaving the floor
			// normally would.
			WorldFloorStore.GetInstance().currentQuest.exit.nextFloor();
		} else if (item.id == ItemLibrary.ITEM.SCROLL_DEV)
		{
			Bag.GetInventory().consume(item);
			// The map state is set to EndMap before the dev-floor quest is created and handed to
			// the guild state.
			WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
			Quest quest = (Quest)System.Activator.CreateInstance(typeof(QuestFloorDev));
			GuildState.GetInstance().changeQuest(quest);
		} else
		{
			ItemEffectValue reHeal = item.getEffectValue(ITEM_EFFECT.GROUP_HEAL);

			if (reHeal != null)
			{
				Bag.GetInventory().consume(item);
				foreach (Unit unit in Army.GetInstance().units)
				{
					// heal is called on every unit, including those at 0 life that canUse ignored.
					// The window shows the nominal effect value, not the amount each unit gained.
					unit.heal((int)reHeal.effectValue);
				}

				UnitySingletonPersistent<UIGame>.Instance.teamWindow.useItem((int)reHeal.effectValue);
			}

		}
	}
}
