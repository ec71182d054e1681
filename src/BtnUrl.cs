/*
 * Opens a store page through Application.OpenURL when OpenGameURL is called. With isMoreGames
 * false it opens this app's own listing, using Application.bundleIdentifier as the id. With it
 * true it opens a publisher's Google Play or Amazon listing, chosen by comparing
 * Application.companyName against a fixed set of names.
 */
using UnityEngine;

public class BtnUrl : MonoBehaviour {

	public bool isMoreGames;

	public void OpenGameURL () {

		if (isMoreGames == false) {
			if (Application.companyName != "ValnoNix" && Application.companyName != "ValnoNix") {
				Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
			} else {
				Application.OpenURL ("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
			}
		} else {
			// Each branch here matches one company name; a name that matches none of them opens
			// nothing.
			if (Application.companyName == "ValnoNix" || Application.companyName == "ValnoNix") {
				Application.OpenURL ("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011");
			} else if (Application.companyName == "FensaZo" || Application.companyName == "FensaZo") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=FensaZo");
			} else if (Application.companyName == "TalneDex" || Application.companyName == "TalneDex") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneDex");
			} else if (Application.companyName == "DalbeVex" || Application.companyName == "DalbeVex") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Trigger%20Team");
			} else if (Application.companyName == "LANRIDOR") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc");
			} else if (Application.companyName == "DorsaTix" || Application.companyName == "DorsaTix") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=DorsaTix");
			} else if (Application.companyName == "TalneLor" || Application.companyName == "TalneLor") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneLor");
			} else if (Application.companyName == "ZendeVex" || Application.companyName == "ZendeVex") {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ZendeVex");
			}
		}

	}

}
