/*
 * Holds the still-open directions of a field of view as a list of angle intervals inside 0 to 2
 * pi. The constructor splits an interval that crosses angle 0 or 2 pi into two pieces. The overlap
 * tests compare interval ends, and remove cuts intervals out, keeping the leftover pieces.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HexaFOVArc
{
	
	public List<Vector2> ranges = new List<Vector2>();
	
	public HexaFOVArc (Vector2 minMaxAngle)
	{
		float min = minMaxAngle.x;
		float max = minMaxAngle.y;
		// An interval inside the circle is kept as it is. A negative min wraps to the top end, so
		// (-0.5, 0.3) becomes (2pi-0.5, 2pi) plus (0, 0.3), and a max above 2 pi splits the same
		// way. If both ends are negative, nothing is added and the arc is empty.
		if(min >= 0 &&  max <= Mathf.PI*2 )
		{
			ranges.Add(minMaxAngle);
			return;
		}
		
		if(min < 0 &&  max == 0)
		{
			ranges.Add( new Vector2 (min+Mathf.PI*2,Mathf.PI*2) );
			return;
		}
		if(min < 0 && max > 0)
		{
			ranges.Add( new Vector2 (min+Mathf.PI*2,Mathf.PI*2) );
			ranges.Add( new Vector2 (0,max) );
			return;
		}
		
		if(max > Mathf.PI*2)
		{
			ranges.Add( new Vector2 (min,Mathf.PI*2) );
			ranges.Add( new Vector2 (0,max- Mathf.PI*2) );
			return;
		}
		
	}
	
	public bool overlaps(HexaFOVArc arc)
	{
		foreach(Vector2 range in arc.ranges)
		{	
			if(overlapsRange(range)) return true;
			
		}
		return false;
	}
	
	public bool fovOverlaps(HexaFOVArc arc)
	{
		
		foreach(Vector2 range in ranges)
		{	
			if(arc.overlapsRange(range)) return true;
			
		}
		return false;
	}
	
	public bool overlapsRange(Vector2 minMaxAngle )
	{
		
		foreach(Vector2 range in ranges)
		{
			// The intervals meet when either end of minMaxAngle lies in a stored range or
			// minMaxAngle covers it; touching ends count.
			if( (minMaxAngle.x >= range.x && minMaxAngle.x <= range.y) ||  (minMaxAngle.y >= range.x && minMaxAngle.y <= range.y) || (minMaxAngle.x <= range.x && minMaxAngle.y >= range.y))
			{
				return true;
			}
		}
		return false;
	}
	
	public void remove(HexaFOVArc arc)
	{
		foreach(Vector2 range in arc.ranges)
		{
			removeRange(range);
		}
	}
	public void removeRange(Vector2 range) // angle
	{
		
		
		float min = range.x;
		float max = range.y;
		
		List<Vector2> ranges_ = new List<Vector2>();
		
		foreach(Vector2 currentRange in ranges)
		{	
			float currentMin = currentRange.x;
			float currentMax = currentRange.y;
			// Removing (1, 1.5) from (0, 2pi), for example, leaves (0, 1) and (1.5, 2pi).
			if( min > currentMax  || max < currentMin)
			{
				ranges_ .Add(new Vector2(currentMin,currentMax));
				continue;
			}
			
			if(min <= currentMin && max >= currentMax)
			{
				continue;
			}
			
			
			if(min <= currentMin  && max < currentMax)
			{
				ranges_ .Add(new Vector2(max,currentMax));
			}
			if(min > currentMin  && max >= currentMax)
			{
				ranges_ .Add(new Vector2(currentMin,min));
			}
			
			if(min > currentMin  && max < currentMax)
			{
				ranges_ .Add(new Vector2(currentMin,min));
				ranges_ .Add(new Vector2(max,currentMax));
			}
			
		}
		
		// Pieces no wider than pi/90, which is 2 degrees, are dropped, so slivers between adjacent
		// blockers close.
		ranges_ = ranges_.Where(arc => arc.y - arc.x >Mathf.PI/90 ).ToList();
		ranges = ranges_;
	}
}
