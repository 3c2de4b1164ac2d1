using System.Collections.Generic;
using UnityEngine;

// Put by a test on an object the project doesn't hold (PlayerGUI, OuyaGameObject, the player) to
// record the messages the scripts send it.
public class Inbox : MonoBehaviour
{
	public List<string> got = new List<string>();

	void attach(string name) { got.Add("attach " + name); }
	void EnemyHit(int damage) { got.Add("EnemyHit " + damage); }
	void Audio1() { got.Add("Audio1"); }
	void Audio2() { got.Add("Audio2"); }
	void mumsAtGrocery() { got.Add("mumsAtGrocery"); }
	void checkFridge() { got.Add("checkFridge"); }
	void Sandwich() { got.Add("Sandwich"); }
	void healthCheck() { got.Add("healthCheck"); }
	void haveSandwich() { got.Add("haveSandwich"); }
}
