/*
 * Extends the scout's field of view with the tiles of each SkillScoutEagle it holds above level
 * zero. The lists are appended without merging, so a tile can appear twice.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillFOVScout  : SkillFOV {
	public SkillFOVScout() 
    {
        
    }
    
    public override List<HexaFOVNode> getFOV()
    {
        List<HexaFOVNode> allowedTiles = new List<HexaFOVNode>(base.getFOV());
        foreach (Skill skill in this.character.skills)
        {
            if ((skill is SkillScoutEagle) && (skill as SkillScoutEagle).skillLevel > 0)
            {
                allowedTiles.AddRange((skill as SkillScoutEagle).getFOV());
            }
        }
        return allowedTiles;
    }

}
