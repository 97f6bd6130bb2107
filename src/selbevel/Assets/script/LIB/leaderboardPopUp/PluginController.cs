public class PluginController 
{
	public static bool FACEBOOK_PLUGIN_ACTIVATED = true;
}
