/// <summary>
/// Plain data record for one user; its string fields start empty rather than null.
/// </summary>
public class FOGUser
{
	public double userId;
	public string userName = string.Empty;
	public double xp;
	public double coins;
	public string country = string.Empty;
	public bool isAdmin;
}
