public class Score_Table 
{
	public static int[] LEVEL_SCORE = new int[3]; // one score for each mission
	public static int CURRENT_LEVEL = 0;
}
