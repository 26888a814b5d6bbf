/*
 * Speech bubble above a unit. It is hidden on Awake. show sets the text, sizes the background from
 * the text mesh, pops in with a scale tween and schedules hide after 2.5 seconds; hide shrinks the
 * bubble and then deactivates it.
 */
using UnityEngine;
using Holoville.HOTween;

public class IsoUIUnitDialogue : MonoBehaviour
{
	public tk2dSlicedSprite bg;
	public tk2dTextMesh label;

	void Awake()
	{
		gameObject.SetActive(false);
	}

	public void show(string text)
	{
		gameObject.SetActive(true);
		label.text = text;
		label.Commit();

		Mesh mesh = label.GetComponent<MeshFilter>().mesh;

		Bounds meshBounds = mesh.bounds;
		// Size comes from twice the mesh bounds center, converted to pixels, plus padding. A
		// center x of 3 at 20 pixels per meter gives 40 + 120 = 160.
		float width = 40 + meshBounds.center.x*2*HexaConfig.pixelsPerMeter;
		float height = 54 + meshBounds.center.y*2*HexaConfig.pixelsPerMeter;

		// Short text still gets a bubble of at least 150 by 90.
		if(width < 150)
		{
			width = 150;
		}
		if(height < 90)
		{
			height = 90;
		}

		bg.dimensions = new Vector2(width, height);

		// Starting from zero scale lets the bubble pop in toward full size.
		transform.localScale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", (Vector3.one));
		parms.Ease(EaseType.EaseOutBack);
		
		HOTween.To(transform, 0.2f, parms);
		
		Invoke("hide", 2.5f);
	}
	
	public void hide()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", (Vector3.zero));
		parms.Ease(EaseType.EaseOutCirc);
		
		parms.OnComplete(endHide);
		
		HOTween.To(transform, 0.1f, parms);
	}
	
	public void endHide()
	{
		gameObject.SetActive(false);
	}
}
