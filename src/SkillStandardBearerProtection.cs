/*
 * A serializable SkillProtection subclass with no members of its own; all behaviour is inherited.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerProtection : SkillProtection {

}
