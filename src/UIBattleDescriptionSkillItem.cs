/*
 * Shows the battle description panel for a selected skill, a potion or a weapon, with cancel and
 * use buttons. refreshSkill and refreshItem fill the labels, pop the panel in with a scale tween
 * and set the controller interface. A potion skill is routed through refreshItem. hide shrinks the
 * panel and returns the controller to the plain battle interface. show closes the potion bag
 * before the panel appears.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIBattleDescriptionSkillItem : MonoBehaviour {
	public UILabel titleLbl;
	public UILabel descriptionLbl;
	public UILabel cancelLbl;
	public GameObject containerSkill;
	public UISprite iconSkill;
	public GameObject containerItem;
	public UISprite iconItem;
	
	[System.NonSerialized] public Skill skill;
	[System.NonSerialized] public Item item;
	
	public UIBattleDescriptionSkillItemCancel btnCancel;
	public UIBattleDescriptionSkillItemUse btnUse;
	
	public bool isDisplay;
	
	public void Start () {
		// Alpha 0 at start keeps the panel invisible until show sets it back to 1.
		TweenAlpha.Begin(gameObject, 0f, 0f);
		isDisplay = false;
	}
	
	private void show () {
		UnitySingletonPersistent<BattleUI>.Instance.uiAction.btnBag.bagHide();
		GetComponent<UIWidget>().alpha = 1f;
		transform.localScale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		// The panel scales from 0 to 1 over 0.25 s with an overshooting ease.
		HOTween.To(transform, 0.25f, parms);
		
		isDisplay = true;
	}
	
	public void refreshSkill (Skill _skill) {
		if(_skill == null)
			return;
		
		// Skills of a team without control are not described, so the panel does not open for them.
		if( !_skill.character.team.hasControl)
			return;
		
		skill = _skill;
		containerSkill.gameObject.SetActive(true);
		containerItem.gameObject.SetActive(false);
		
		show();
		
		// A potion skill shows its item instead, which switches the containers over to the item
		// view.
		if(skill is SkillPotion){
			refreshItem( ((SkillPotion)skill).item );
		}else{
			iconSkill.spriteName = skill.getIcon();
			iconSkill.MakePixelPerfect();
			
			titleLbl.text = skill.getName();
			descriptionLbl.text = skill.getDescription();
		}
		
		cancelLbl.text = TextManager.GetText("menu_cancel");
		btnCancel.isEnabled = true;
		
		// Skills that act through the battlefield, and passive skills, get no Use button, and
		// Cancel moves to x 0. For passive skills Cancel shows the close text. All other skills
		// show Use beside Cancel.
		if(skill.mustInteractWithBattle || skill.isPassive){
			ControllersManager c = Singleton<ControllersManager>.Instance;
			c.setInterfaces(new System.Collections.Generic.List<ControllersManager.UserInterface>(){ControllersManager.UserInterface.InGameBattle, ControllersManager.UserInterface.InGameBattleSkillUse}, true);
			
			btnUse.isEnabled = false;
			btnUse.gameObject.SetActive(false);
			
			btnCancel.transform.localPosition = new Vector3(0, -74, 0);
			
			if(skill.isPassive)
				cancelLbl.text = TextManager.GetText("ui_close");
				
		}else{
			Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattleSkillUse);
			btnUse.isEnabled = true;
			btnUse.gameObject.SetActive(true);
			btnCancel.transform.localPosition = new Vector3(-120, -74, 0);
		}
	}
	
	public void refreshItem (Item _item) {
		item = _item;

		containerSkill.gameObject.SetActive(false);
		containerItem.gameObject.SetActive(true);
		
		show();
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattleSkillUse);
		
		// Stuff items use the generic attack icon, and all others use their library icon.
		if(item is Stuff){
			iconItem.spriteName = "skill_icon_attack";
			iconItem.MakePixelPerfect();
		}else{
			iconItem.spriteName = ItemLibrary.getIcon(item);
			iconItem.MakePixelPerfect();
		}
		
		
		titleLbl.text = ItemLibrary.getItemSetup(item.id).name;
		descriptionLbl.text = ItemLibrary.getItemSetup(item.id).getDescription();

		// A newline separates the base description from the effect lines only when both are
		// present.
		if(item.effects.Count != 0 && descriptionLbl.text != string.Empty)
			descriptionLbl.text += "\n";
		
		// i counts every effect, including skipped empty ones, so only the last effect is appended
		// without a trailing newline. With 3 effects, the third is added bare.
		int i = 0;
		foreach(ItemEffectValue effect in item.effects){
			i++;
			string des = effect.getDescription();
			if(des.Length == 0)
				continue;
			
			if(i == (item.effects.Count))
				descriptionLbl.text += des;
			else
				descriptionLbl.text += des + "\n";
		}
	}
	
	/// <summary>
	/// This fills the labels without a tween, an alpha change or an interface switch, and only sets
	/// isDisplay.
	/// </summary>
	public void refreshWeapon (Stuff _item) {
		containerItem.gameObject.SetActive(true);
		containerSkill.gameObject.SetActive(false);
		isDisplay = true;
		iconItem.spriteName = _item.getIcon();		
		iconItem.MakePixelPerfect();
		
		titleLbl.text = _item.getTitle();
		descriptionLbl.text = _item.getDescription();
	}
	
	public void hide () {
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattle);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.zero);
		parms.Ease(EaseType.EaseInSine);
		// The panel shrinks to zero over 0.1 s, while isDisplay clears at once rather than when
		// the tween ends.
		HOTween.To(transform, 0.1f, parms);
		isDisplay = false;
	}
}
