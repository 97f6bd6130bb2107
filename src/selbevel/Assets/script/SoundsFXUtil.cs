/*
 * Publishes the scene's sound-effect objects as static fields, so any script can use them once
 * Start has run. Start looks up each field by the exact name of a direct child of this object. A
 * new instance starting overwrites the earlier references. Each child is expected to carry the
 * audio for its effect, but the code itself only stores GameObjects.
 */
using UnityEngine;

public class SoundsFXUtil : MonoBehaviour 
{
	public static GameObject fx_click01;
	public static GameObject fx_click02;
	public static GameObject fx_click03;
	public static GameObject fx_healthAlarm;
	/// <summary>
	/// Array sizes match the indices Start fills: three nucleus kicks, two move sounds and three
	/// selection sounds.
	/// </summary>
	public static GameObject[] fx_kickNucleo = new GameObject[3];
	public static GameObject[] fx_moveNanobot = new GameObject[2];
	public static GameObject fx_recycleNanobot;
	public static GameObject[] fx_selectNanobot= new GameObject[3];
	public static GameObject fx_selectCC;
	public static GameObject fx_selectBac;
	public static GameObject fx_selectVir;
	public static GameObject fx_selectMol;
	public static GameObject fx_virusAlarm;
	public static GameObject fx_msgNormal;
	public static GameObject fx_msgTutorial;
	public static GameObject fx_errorSkill;
	public static GameObject fx_activeVisor;
	public static GameObject fx_win;
	public static GameObject fx_loose;

	void Start()
	{
		// FindChild only searches direct children by exact name. If a name is missing, reading
		// .gameObject on the null result throws, and the fields after it are left unassigned.
		fx_click01 			= transform.FindChild("GUI_Click01_snd").gameObject;
		fx_click02 			= transform.FindChild("GUI_Click02_snd").gameObject;
		fx_click03 			= transform.FindChild("GUI_Click03_snd").gameObject;
		fx_healthAlarm 		= transform.FindChild("GUI_HealthAlarm_snd").gameObject;
		fx_kickNucleo[0] 	= transform.FindChild("Kick_Nucleo01_snd").gameObject;
		fx_kickNucleo[1] 	= transform.FindChild("Kick_Nucleo02_snd").gameObject;
		fx_kickNucleo[2] 	= transform.FindChild("Kick_Nucleo03_snd").gameObject;
		fx_moveNanobot[0] 	= transform.FindChild("NB_Move01_snd").gameObject;
		fx_moveNanobot[1] 	= transform.FindChild("NB_Move02_snd").gameObject;
		fx_recycleNanobot 	= transform.FindChild("NB_Recycle_snd").gameObject;
		fx_selectNanobot[0]	= transform.FindChild("NB_Selected1_snd").gameObject;
		fx_selectNanobot[1]	= transform.FindChild("NB_Selected2_snd").gameObject;
		fx_selectNanobot[2]	= transform.FindChild("NB_Selected3_snd").gameObject;
		fx_selectCC 		= transform.FindChild("CC_Selected_snd").gameObject;
		fx_selectBac 		= transform.FindChild("Bac_Selected_snd").gameObject;
		fx_selectVir 		= transform.FindChild("Vir_Selected_snd").gameObject;
		fx_selectMol 		= transform.FindChild("Mol_Selected_snd").gameObject;
		fx_virusAlarm 		= transform.FindChild("GUI_VirusAlarm_snd").gameObject;
		fx_msgNormal 		= transform.FindChild("GUI_ShowInfo_snd").gameObject;
		fx_msgTutorial 		= transform.FindChild("GUI_ShowInfoTuto_snd").gameObject;
		fx_errorSkill		= transform.FindChild("Error_Skill_snd").gameObject;
		fx_activeVisor		= transform.FindChild("GUI_ActiveVisor_snd").gameObject;
		fx_win				= transform.FindChild("KK_Win_snd").gameObject;
		fx_loose			= transform.FindChild("KK_Loose_snd").gameObject;
	}
}
