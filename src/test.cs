/*
 * Button handlers that each open a fixed store page through Application.OpenURL;
 * onclick_gunship_button also prints a log line first. Each method has no parameters, so it can be
 * wired directly to a UI button's click event.
 */
using UnityEngine;


public class test : MonoBehaviour {
		
	// Use this for initialization
	void Start () {

	}
	
	public void onclick_gunship_button()
	{
		print ("done");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunshipgame");
	}
	public void onclick_best_shooting_game()
	{

	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shootinggame");
	}
	public void onclick_crazy_moto()
	{

	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
	}
	public void onlcick_moto_sniper_shooter()
	{
	

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snipergame");
	}
	public void onclick_alone_sniper_shooter()
	{

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}


}
