/*
 * Paladin variant of SkillProtection with an empty constructor, so every setting comes from the
 * base class.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillPaladinProtection : SkillProtection
{
	public SkillPaladinProtection()
	{
		
	}
}
