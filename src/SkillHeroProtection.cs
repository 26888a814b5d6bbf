/*
 * Hero version of SkillProtection that adds no behavior; its constructor only calls the base one.
 */
using UnityEngine;
using System;

[Serializable]
public class SkillHeroProtection : SkillProtection
{	
	public SkillHeroProtection () : base()
	{
	}
}
