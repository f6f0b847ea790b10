// Stand-in for the games portal's scripts (FOG, FOG2, IAS): no server is called. FOG keeps the
// game id it was initialised with, and IAS records the advert that it was asked for.
using System.Collections;
using UnityEngine;

namespace FOG2.Enums
{
	public enum AdSize
	{
		Square
	}
}

public class FOG : MonoBehaviour
{
	public string gameID;

	public void Initialise(string id, string secretKey, string gameID, object callback)
	{
		this.gameID = gameID;
	}
}

public class IAS : MonoBehaviour
{
	public string requestedSlot;
	public FOG2.Enums.AdSize requestedSize;

	public IEnumerator GetAdvert(string slot, FOG2.Enums.AdSize size)
	{
		requestedSlot = slot;
		requestedSize = size;
		yield break;
	}
}
