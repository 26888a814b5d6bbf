/// <summary>
/// Base for human NPC events, holding a loot field and empty intro texts.
/// </summary>
public class EventNPCHuman : EventNPC
{
	public EventLoot loot;

	public EventNPCHuman ()
	{
		this.title = "NPC";
	}
	
	public virtual string txtIntro () { return string.Empty;}

	public virtual string txtIntroAmbushed () { return string.Empty;}
}
