using UnityEngine;

public enum SkyBoxVisor { normal, microscopic, energy, molecules }

public class VisorControl : MonoBehaviour 
{
	public bool visorNormalActive;
	public bool visorGrayActive;
	public bool visorEnergyActive;
	public bool visorMoleculesActive;
}
