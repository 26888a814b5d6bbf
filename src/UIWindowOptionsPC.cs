/*
 * Adds resolution, fullscreen and VSync choices to the options window. Each shows a label with
 * prev/next arrows. reset reads the live Screen and QualitySettings state into the fields and
 * redraws every control. The choices stay in fields until applySettings passes them to GameConfig,
 * and then the base class saves. Fullscreen and VSync are two-state toggles: only the arrow
 * leading to the other state is visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWindowOptionsPC : UIWindowOptions
{
	public UILabel resolutionLbl;
	public GameObject btnPrevResolution;
	public GameObject btnNextResolution;
	public int resolutionIndex;
	public List<Resolution> resolutions = new List<Resolution>();

	public UILabel fullscreenLbl;
	public GameObject btnPrevFullscreen;
	public GameObject btnNextFullscreen;
	public bool isFullscreen;

	public UILabel vSyncLbl;
	public GameObject btnPrevVSync;
	public GameObject btnNextVSync;
	public bool isVSync;

	public override void reset()
	{
		base.reset();

		isFullscreen = Screen.fullScreen;
		// Any nonzero vSyncCount counts as on.
		if (QualitySettings.vSyncCount == 0)
			isVSync = false;
		else
			isVSync = true;

		refreshFullscreen();
		refreshVSync();
		resetResolution();
	}

	public override void applySettings()
	{
		GameConfig.setFullscreen(isFullscreen);
		GameConfig.setVSync(isVSync);
		applyResolution();
		base.applySettings();
	}

	#region resolution
	public void resetResolution()
	{
		Resolution current;
		current = new Resolution();
		current.width = Screen.width;
		current.height = Screen.height;

		// Index stays 0 when the current screen size matches no listed mode. When several modes
		// share a size, such as at different refresh rates, the first match wins.
		resolutions = new List<Resolution>(Screen.resolutions);

		resolutionIndex = 0;
		foreach (Resolution resolution in resolutions)
		{
			if (resolution.width == current.width && resolution.height == current.height)
			{
				resolutionIndex = resolutions.IndexOf(resolution);
				break;
			}
		}
		refreshResolution();
	}

	public void prevResolution()
	{
		resolutionIndex--;
		refreshResolution();
	}

	public void nextResolution()
	{
		resolutionIndex++;
		refreshResolution();
	}

	public void refreshResolution()
	{
		// Relies on the arrows hiding at either end to keep the index inside the list. An empty
		// Screen.resolutions would fail here.
		Resolution toApply = resolutions[resolutionIndex];
		resolutionLbl.text = toApply.width.ToString() + "x" + toApply.height.ToString();
		// With 4 modes, index 0 hides prev and index 3 hides next.
		if (resolutionIndex == 0)
		{
			btnPrevResolution.gameObject.SetActive(false);
		}
		else
		{
			btnPrevResolution.gameObject.SetActive(true);
		}

		if (resolutionIndex == resolutions.Count - 1)
		{
			btnNextResolution.gameObject.SetActive(false);
		}
		else
		{
			btnNextResolution.gameObject.SetActive(true);
		}
	}

	public void applyResolution()
	{
		int resolutionId = resolutionIndex;
		Resolution toApply = resolutions[resolutionId];
		GameConfig.setResolution(toApply);
	}
	#endregion

	#region fullscreen
	public void prevFullscreen()
	{
		isFullscreen = false;
		refreshFullscreen();
	}

	public void nextFullscreen()
	{
		isFullscreen = true;
		refreshFullscreen();
	}

	public void refreshFullscreen()
	{
		// When on, only the prev arrow (turn off) shows; when off, only next shows.
		if (isFullscreen)
		{
			btnPrevFullscreen.gameObject.SetActive(true);
			btnNextFullscreen.gameObject.SetActive(false);
			fullscreenLbl.text = "On";
		}
		else
		{
			btnPrevFullscreen.gameObject.SetActive(false);
			btnNextFullscreen.gameObject.SetActive(true);
			fullscreenLbl.text = "Off";
		}
	}
	#endregion

	#region VSync
	public void prevVSync()
	{
		isVSync = false;
		refreshVSync();
	}
	
	public void nextVSync()
	{
		isVSync = true;
		refreshVSync();
	}
	
	public void refreshVSync()
	{
		if (isVSync)
		{
			btnPrevVSync.gameObject.SetActive(true);
			btnNextVSync.gameObject.SetActive(false);
			vSyncLbl.text = "On";
		}
		else
		{
			btnPrevVSync.gameObject.SetActive(false);
			btnNextVSync.gameObject.SetActive(true);
			vSyncLbl.text = "Off";
		}
	}
	#endregion
}
