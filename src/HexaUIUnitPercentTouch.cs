/*
 * Shows the hit chance of a pending attack over a unit, with a looping scale bump and a separate
 * back-stab label.
 */
using UnityEngine;
using Holoville.HOTween;

public class HexaUIUnitPercentTouch : MonoBehaviour
{
	public 	tk2dTextMesh 		txtAccuracy;
	public 	tk2dTextMesh 		txtBackStab;

	public HexaUIUnitPercentTouch ()
	{	
	}

	public void display(Fight fight, StringDamage strDamage)
	{
		gameObject.SetActive(true);
		
		// canCritical is cleared before calculDamages runs, so the preview is computed with it
		// turned off.
		fight.canCritical   = false;
		fight.calculDamages();

        startBump(1.2f);

        txtBackStab.text = TextManager.GetText("skill_assassin_critical_name");
        txtBackStab.Commit();
        if (fight.backStab)
        {
            txtBackStab.gameObject.SetActive(true);
        }
		else 
        {
            txtBackStab.gameObject.SetActive(false);
        }
												
		// Shows 0% in white when all of these hold: there is no back stab, the target's
		// nbDamageIfNotBackStab count is 0, and the attacker has no BuffPotionAgility. In
		// addition, either the target has no hasNbDamageByRange entry or the attack is melee.
		if (!fight.backStab && BuffManager.Instance.hasNbDamageIfNotBackStab(fight.target) && BuffManager.Instance.nbDamageIfNotBackStab(fight.target) == 0 && BuffManager.Instance.getBuff(fight.character, typeof(BuffPotionAgility)) == null
			&& (!BuffManager.Instance.hasNbDamageByRange(fight.target) || fight.character.skillAttack.isMelee()))
		{
			txtAccuracy.color = new Color(1, 1, 1, 1);
			changePercent(0);
			return;
		}

		if (fight.backStab || (!fight.isMissable && !fight.isDodgeable))
		{
			txtAccuracy.color 	= new Color(1, 0.76f, 0, 1);
			changePercent(100);
		}
		else
		{
			// Example: accuracy 90 and dodge 15 on a missable, dodgeable attack show 75%. An
			// unmissable but dodgeable attack shows 100 − 15 = 85%. The value is not clamped here.
			int accuracy			= (int)fight.character.getAccuracy(fight.target);
			if (!fight.isMissable) 	{accuracy = 100;}
			if (fight.isDodgeable)  {accuracy -= (int)fight.target.getDodge();}
			
			txtAccuracy.color		= new Color(1, 1, 1, 1);
			changePercent(accuracy);
		}
	}
	
	public void resetColor()
	{
		txtAccuracy.color		= new Color(1, 1, 1, 1);
	}

	public void changePercent (int percent)
	{
        txtAccuracy.text = percent + "%";
        txtAccuracy.Commit(); 
	}

	public void hide()
	{
        stopBump();
        gameObject.SetActive(false);
	}
	
	private Sequence 		seqActivate;
	public void startBump(float scale)
	{
		// The previous sequence is killed first so two never drive the scale at once. The new one
		// loops forever, yoyoing localScale between 1 and scale every 0.2 s.
		if (seqActivate != null)
		{
			seqActivate.Kill();
		}
        
		transform.localScale	= Vector3.one;
        
		SequenceParms 		sequenceParms 	= new SequenceParms();
		sequenceParms.Loops(-1, LoopType.Yoyo);
		seqActivate 						= new Sequence(sequenceParms);
		
		TweenParms	parms					= new TweenParms();
		parms.Prop("localScale", Vector3.one * scale);
        parms.Ease(EaseType.EaseOutSine);
		seqActivate.Append(HOTween.To(transform, 0.2f, parms));
		
		seqActivate.Play();
	}
	
	public void stopBump()
	{
		if (seqActivate != null)
		{
			seqActivate.Kill();
		}
		
		transform.localScale			= Vector3.one;
	}
}
