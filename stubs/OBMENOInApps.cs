// Stand-in for the in-app catalogue: the store's SKUs, ordered as newmenu's buttons need them
// (allSkus[0] behind buycash1, the 80k cash; allSkus[1] behind buycash2, the 650k cash). The SKUs
// are named by their packs, without the store's product prefix.
using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{
	public static OBMENOInApps Instance;
	public string[] allSkus = { "80kcash", "650kcash", "40kcash", "300kcash", "noads" };

	void Awake () { Instance = this; }
}
