// The scenes the scripts load by name, built in code: the objects the scripts find by tag or name,
// the components they get and the fields the inspector would set. Art is left out.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("shopScene", Shop);
	}

	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static Text Label(string name, Transform parent = null, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Button Btn(string name, Transform parent = null, string tag = "Untagged")
	{
		Button button = Add<Button>(name, parent);
		button.tag = tag;
		button.gameObject.AddComponent<Image>();
		return button;
	}

	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	// The shop: tabs for upgrades, the bullet and laddoo packs, with their counts and pop-ups.
	static void Shop()
	{
		shopScript shop = Add<shopScript>("shop");
		Text laddoos = Label("laddooCount"), pranthas = Label("pranthaCount");
		GameObject notEnough = Obj("notEnoughPopUp", active: false);
		shop.upgradeObjects = Obj("upgradePanel");
		shop.purchaseObjects = Obj("purchasePanel");
		shop.buyObjects = Obj("buyPanel");
		shop.upgradeButton = Btn("upgradeTab");
		shop.purchaseButton = Btn("purchaseTab");
		shop.buyButton = Btn("buyTab");
		shop.ladduCountText = laddoos;
		shop.pranthaCountText = pranthas;
		shop.popUp = notEnough;

		string[] rows = { "lassi", "butter", "ghee", "gurr", "milk" };
		Type[] scripts = { typeof(upgradeScript), typeof(upgradeButter), typeof(buyLaddoScript), typeof(upgradeGurr), typeof(upgradeMilk) };
		for (int i = 0; i < rows.Length; i++)
		{
			GameObject row = Obj(rows[i] + "Row", shop.upgradeObjects.transform);
			Component script = row.AddComponent(scripts[i]);
			Set(script, "ladduCountText", laddoos);
			Set(script, "internetPopUp", notEnough);
			Game.Fill(script, rows[i] + ".", row.transform);
		}

		purchaseScript bullets = Add<purchaseScript>("bullets", shop.purchaseObjects.transform);
		bullets.ladduCountText = laddoos;
		bullets.popup = notEnough;

		buyLadoo packs = Add<buyLadoo>("packs", shop.buyObjects.transform);
		packs.laddooCountText = laddoos;
		packs.pranthaCountText = pranthas;
		packs.popup = Obj("purchaseFailedPopUp", shop.buyObjects.transform);
		Add<SmartIAPListener>("SmartIAP");
		Game.FillAll();
	}
}
