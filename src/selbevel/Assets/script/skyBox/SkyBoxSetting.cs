/*
 * Keeps the scene skybox in line with the active visor mode. Each frame, CheckVisor copies a mode
 * from VisorControl's flags into skyBoxVisor. SkyBoxController then applies the material picked on
 * an earlier frame and, when the mode changes, picks the new material and tint. Start requires a
 * GameObject named "VisorControlGO" carrying VisorControl.
 */
using UnityEngine;

public class SkyBoxSetting : MonoBehaviour 
{
	private Material currentSkyBoxMaterial;
	private Color currentSkyBoxTint;
	/// <summary>
	/// Public, so a value set in the Inspector stays in effect until some VisorControl flag selects
	/// a different mode.
	/// </summary>
	public SkyBoxVisor skyBoxVisor;

	private bool onMicroscopy;
	private bool onNormal;
	private bool onEnergy;
	private bool onMolecules;
	
	public Material microscopicSkyBoxMat;
	public Color microscopicTint;
	public Material normalSkyBoxMat;
	public Color normalTint;
	public Material energySkyBoxMat;
	public Color energyTint;
	public Material moleculesSkyBoxMat;
	public Color moleculesTint;

	private VisorControl visorControl;

	void Start () 
	{
		visorControl = GameObject.Find("VisorControlGO").GetComponent(typeof(VisorControl)) as VisorControl;
		CheckVisor();
	}

	void Update () 
	{
		CheckVisor();
		SkyBoxController();
	}
	
	void SkyBoxController()
	{
		// Runs before the mode switch below, so a newly chosen material reaches RenderSettings one
		// frame after it is picked. On the first frame this field is still null, and the skybox is
		// left alone.
		if(currentSkyBoxMaterial != null && RenderSettings.skybox != currentSkyBoxMaterial)
		{
			RenderSettings.skybox = currentSkyBoxMaterial;
		}
		
		// Only in normal mode is the tint written again every frame; the other modes set their
		// tint once, when chosen.
		if(RenderSettings.skybox != null && onNormal)
		{
			RenderSettings.skybox.SetColor("_Tint", currentSkyBoxTint);
		}
		
		// The on* flags make each branch run only once per switch. Exactly one flag is true after
		// any branch.
		if(skyBoxVisor == SkyBoxVisor.microscopic && !onMicroscopy)
		{
			microscopicSkyBoxMat.SetColor("_Tint", microscopicTint);
			currentSkyBoxMaterial = microscopicSkyBoxMat;
			currentSkyBoxTint = microscopicTint;
			
			onMicroscopy = true;
			onNormal = false;
			onEnergy = false;
			onMolecules = false;
		}
		else if(skyBoxVisor == SkyBoxVisor.normal && !onNormal)
		{
			normalSkyBoxMat.SetColor("_Tint", normalTint);
			currentSkyBoxMaterial = normalSkyBoxMat;
			currentSkyBoxTint = normalTint;
			
			onMicroscopy = false;
			onNormal = true;
			onEnergy = false;
			onMolecules = false;
		}
		
		else if(skyBoxVisor == SkyBoxVisor.energy && !onEnergy)
		{
			energySkyBoxMat.SetColor("_Tint", energyTint);
			currentSkyBoxMaterial = energySkyBoxMat;
			currentSkyBoxTint = energyTint;
			
			onMicroscopy = false;
			onNormal = false;
			onEnergy = true;
			onMolecules = false;
		}
		
		else if(skyBoxVisor == SkyBoxVisor.molecules && !onMolecules)
		{
			moleculesSkyBoxMat.SetColor("_Tint", moleculesTint);
			currentSkyBoxMaterial = moleculesSkyBoxMat;
			currentSkyBoxTint = moleculesTint;
			
			onMicroscopy = false;
			onNormal = false;
			onEnergy = false;
			onMolecules = true;
		}
	}
	
	/// <summary>
	/// Each flag is tested in order, and the first one that is active and differs from the current
	/// mode sets the new mode. If none of them differs, or none is active, skyBoxVisor keeps its
	/// value.
	/// </summary>
	void CheckVisor() // Check status on VisorControl ..........
	{
		if(visorControl.visorNormalActive && skyBoxVisor != SkyBoxVisor.normal)
		{
			skyBoxVisor = SkyBoxVisor.normal;
		}
		else if(visorControl.visorGrayActive && skyBoxVisor != SkyBoxVisor.microscopic)
		{
			skyBoxVisor = SkyBoxVisor.microscopic;
		}
		else if(visorControl.visorEnergyActive && skyBoxVisor != SkyBoxVisor.energy)
		{
			skyBoxVisor = SkyBoxVisor.energy;
		}
		else if(visorControl.visorMoleculesActive && skyBoxVisor != SkyBoxVisor.molecules)
		{
			skyBoxVisor = SkyBoxVisor.molecules;
		}
	}
}
