/*
 * Applies a consumable item to its unit. usePotion walks the item's effects and turns each one
 * into a heal, a buff, action points or a visual effect. It then records the use in MetaGame,
 * plays a sound, removes the item from the bag, and unselects the skill with a 0.3 delay. The
 * flags are set in the constructor, not in initSkill. item must be assigned before use, because
 * usePotion reads its effects.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillPotion : Skill{

	[NonSerialized, DoNotSerialize]
	public Item item;

	public SkillPotion() : base(){
		isSkill = true;
		mustInteractWithBattle = false;
		
		skillLevel = 1;
		
		needRollOverTouch = false;
	}
	
	public override void selected(){
		base.focus();
		base.start ();
		base.selected ();
	}
	
	public override void unselected(){
		base.unselected();
		base.end();
	}

	public override bool needPA ()
	{
		return false;
	}
	
	public override bool useAction ()
	{
		return false;
	}

	public override bool checkUse(){
		if (!base.checkUse ()) {
			return false;
		}

		return true;
	}
	
	public override bool autoUse ()
	{
		if (base.autoUse ()) {
			return true;
		}
		return false;
	}
	
	public override bool use ()
	{
		if (!base.use ())
			return false;
		
		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		
		usePotion ();
		return true;
	}
	
	public void usePotion(){
		// Each effect is tested against every id on its own, so an item with several effects
		// applies all of them, in list order.
		foreach(ItemEffectValue effect in item.effects){
			if(effect.id == ItemLibrary.ITEM_EFFECT.HEAL){
				character.heal ((int) effect.effectValue);
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
			}
			
			if(effect.id == ItemLibrary.ITEM_EFFECT.INC_STRENGTH_TURN){
				BuffPotionStrength buff = BuffPotionStrength.create(character);
				// Buff durations here: 1 for the strength, move and teleport buffs, 2 for
				// invisibility, and -1 for the critical and armour buffs.
				buff.duration = 1;
				buff.strength = (int) effect.effectValue;
				Singleton<BuffManager>.Instance.addBuff(character, buff );
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
			}
			
			if(effect.id == ItemLibrary.ITEM_EFFECT.INC_MOVE_TURN){
				BuffPotionMove buff = BuffPotionMove.create(character);
				buff.duration = 1;
				buff.rangeMove = (int) effect.effectValue;
				Singleton<BuffManager>.Instance.addBuff(character, buff );
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
			}

			if(effect.id == ItemLibrary.ITEM_EFFECT.TELEPORT_END_TURN){
				// A plain Buff with its flags set directly: teleport plus immunity to the melee
				// move penalty and to opportunity attacks on moving.
				Buff buff = Buff.create(character);
				buff.duration = 1;
				buff.teleport = true;
				buff.immuneMoveMeleePenality = true;
				buff.immuneOpportunityMove = true;
				Singleton<BuffManager>.Instance.addBuff(character, buff );
			}
			
			if(effect.id == ItemLibrary.ITEM_EFFECT.INVISIBLE){
				Buff invi = BuffInvisible.create(character);
				invi.duration = 2;
				Singleton<BuffManager>.Instance.addBuff(character, invi);
				// The invisibility buff is used right away, with null as its argument.
				invi.use(null);
				new HexaFX(HexaFX.Type.SmokePuff, character.transform.position);
			}

			if(effect.id == ItemLibrary.ITEM_EFFECT.ADD_PA){
				character.gainPAs( (int)effect.effectValue );
			}
			
			if(effect.id == ItemLibrary.ITEM_EFFECT.NEXT_ATK_CRITICAL){
				BuffPotionAgility buff = BuffPotionAgility.create(character);
				buff.duration = -1;
				Singleton<BuffManager>.Instance.addBuff(character, buff );
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
			}

			if(effect.id == ItemLibrary.ITEM_EFFECT.ADD_ARMOR_MAGIC){
				Buff buff = Buff.create(character);
				buff.duration = -1;
				buff.armorVirtual = 1;
				Singleton<BuffManager>.Instance.addBuff(character, buff );
				// Refreshes the unit's UI so the added virtual armour is shown.
				character.uiUnit.refresh();
				new HexaFX(HexaFX.Type.Restore, character.transform.position);
			}
			
		}

		// The use is recorded only after every effect has been applied.
		MetaGame.GetInstance().useBattlePotion(character.type, item.id );
		
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone ("sfx_ui_potion_taken", character.gameObject );
		endUsePotion();
	}
	
	public void endUsePotion(){
		// The item leaves the inventory before the skill is unselected with a 0.3 delay.
		Bag.GetInventory().consume(item);
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}
}
