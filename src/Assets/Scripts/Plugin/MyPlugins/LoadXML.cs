/*
 * Reads the game's settings from the LoadXML text resource when its object wakes. Each named child
 * element of the root goes into a static field that other scripts read, and the action texts of
 * each page element go into one static list per page. Flags are true only for the exact text true.
 * It then asks for the Menu scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LoadXML : MonoBehaviour
{
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";

	public static string ACTION_Admob = "Admob";
	public static string ACTION_Chart = "Chart";
	public static string ACTION_Rate = "Rate";
	public static string ACTION_Promo = "Promo";

	public static bool ForMobile;
	public static bool popUpRequire;
	public static string ADMOB_ID = string.Empty;
	public static string CHARTBOOST_ID = string.Empty;
	public static string CHARTBOOST_ID2 = string.Empty;
	public static float AdmobTimer;
	public static int AdmobMaxReq;
	public static string imgLinkTo = string.Empty;
	public static string imgPromoPath = string.Empty;
	public static string imgPromoLinkTo = string.Empty;

	public static List<string> MENUfs = new List<string>();
	public static List<string> INGAMEfs = new List<string>();
	public static List<string> LEVELCOMPLETEfs = new List<string>();
	public static List<string> LEVELFAILfs = new List<string>();

	void Awake()
	{
		XmlDocument xml = new XmlDocument();
		// The cast gives null when the resource is missing or not a TextAsset, and the next step
		// then throws; each root[...] below likewise throws when its element is absent, and the
		// parses throw on malformed numbers.
		xml.LoadXml((Resources.Load("LoadXML") as TextAsset).text);
		XmlElement root = xml.DocumentElement;

		ForMobile = root["ForMobile"].InnerText == "true";
		popUpRequire = root["popUpRequire"].InnerText == "true";
		ADMOB_ID = root["ADMOB_ID"].InnerText;
		CHARTBOOST_ID = root["CHARTBOOST_ID"].InnerText;
		CHARTBOOST_ID2 = root["CHARTBOOST_ID2"].InnerText;
		AdmobTimer = float.Parse(root["AdmobTimer"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		AdmobMaxReq = int.Parse(root["AdmobMaxReq"].InnerText);
		imgLinkTo = root["imgLinkTo"].InnerText;
		imgPromoPath = root["imgPromoPath"].InnerText;
		imgPromoLinkTo = root["imgPromoLinkTo"].InnerText;

		ReadActions(root, MENU_page, MENUfs);
		ReadActions(root, INGAME_page, INGAMEfs);
		ReadActions(root, LEVELCOMPLETE_page, LEVELCOMPLETEfs);
		ReadActions(root, LEVELFAIL_page, LEVELFAILfs);

		Application.LoadLevel("Menu");
	}

	void ReadActions(XmlElement root, string page, List<string> actions)
	{
		actions.Clear();
		// Picks the action children of page elements whose name attribute equals the page, in
		// document order; the list is cleared first, so a second wake does not double it.
		foreach (XmlNode action in root.SelectNodes("page[@name='" + page + "']/action"))
		{
			actions.Add(action.InnerText);
		}
	}
}
