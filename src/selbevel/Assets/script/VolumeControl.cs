public class VolumeControl 
{
	public static bool MUTE_ALLSOUNDS 		= false;
	public static float SOUNDFX_VOLUME 		= 1.0f;
}
