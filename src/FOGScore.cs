/// <summary>
/// Plain data record of one user's score with its time and rank.
/// </summary>
public class FOGScore
{
	public double userId;
	public string userName = string.Empty;
	public double score;
	public double time;
	public double rank;
}
