// The GUI's design resolution: rects are laid out for it and scaled to the camera's pixels.
public class GUIBaseResolution 
{
	public const float WIDTH 	= 1024.0f;
	public const float HEIGHT 	= 768.0f;
}
