/*
 * Drives the skin selection screen. Start loads three sprites and finds Button_001 to Button_009.
 * refresh then paints each button as locked, selectable or selected from the PlayerPrefs keys
 * skin_00N_unlock and skin_selected. The select handlers store a skin number in skin_selected only
 * if that skin is unlocked. select_001 skips that check, and handlers 010 to 015 store the number
 * without repainting.
 */
using UnityEngine;
using UnityEngine.UI;  

public class skin : MonoBehaviour
{
	public GameObject skin_000;
	public Sprite select; 
	Sprite selected;
	Sprite locked; 
	GameObject[] skin_pos=new GameObject[21];
	public GameObject[] skin_obj =new GameObject[21]; 
	/// <summary>
	/// Slots 1 to 9 hold buttons; slot 0 is never filled.
	/// </summary>
	public Button[] buttonlist=new Button[10];
	// Use this for initialization
	void Start ()
	{
		select=Resources.Load("skin_list/select",typeof(Sprite)) as Sprite;
		selected=Resources.Load("skin_list/tik",typeof(Sprite)) as Sprite;
		locked=Resources.Load("skin_list/locked",typeof(Sprite)) as Sprite;
		for(int i=1;i<=9;i++)
		{
			// The name is built as "Button_00" plus i, which fits only single-digit numbers.
			buttonlist[i]=GameObject.Find("Button_00"+i).GetComponent<Button>();
		}
		refresh(); 
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void refresh(){
		for(int i=1;i<=9;i++){
			// An unlocked skin shows select, or selected when it is the chosen one. A locked skin
			// shows locked even if skin_selected names it.
			if(PlayerPrefs.GetInt("skin_00"+i+"_unlock")==1){
				buttonlist[i].GetComponent<Image>().sprite=select;
				if(PlayerPrefs.GetInt("skin_selected")==i){
					buttonlist[i].GetComponent<Image>().sprite=selected;
				}
			}
			else{
				buttonlist[i].GetComponent<Image>().sprite=locked;
			}
		}
	}
	public void home(){
		Application.LoadLevel("select_project");
	}
	public void select_001(){
		// No unlock check here; tutorial.Start unlocks skin 1 anyway.
		PlayerPrefs.SetInt("skin_selected",1);
		refresh();
	}
	public void select_002(){
		if(PlayerPrefs.GetInt("skin_002_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",2);
			refresh();
		}
	}
	public void select_003(){
		if(PlayerPrefs.GetInt("skin_003_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",3);
			refresh();
		}
	}
	public void select_004(){
		if(PlayerPrefs.GetInt("skin_004_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",4);
			refresh();
		}
	}
	public void select_005(){
		if(PlayerPrefs.GetInt("skin_005_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",5);
			refresh();
		}
	}
	public void select_006(){
		if(PlayerPrefs.GetInt("skin_006_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",6);
			refresh();
		}
	}
	public void select_007(){
		if(PlayerPrefs.GetInt("skin_007_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",7);
			refresh();
		}
	}
	public void select_008(){
		if(PlayerPrefs.GetInt("skin_008_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",8);
			refresh();
		}
	}
	public void select_009(){
		if(PlayerPrefs.GetInt("skin_009_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",9);
			refresh();
		}
	}
	public void select_010(){
		if(PlayerPrefs.GetInt("skin_010_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",10);
		}
	}public void select_011(){
		if(PlayerPrefs.GetInt("skin_011_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",11);
		}
	}public void select_012(){
		if(PlayerPrefs.GetInt("skin_012_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",12);
		}
	}public void select_013(){
		if(PlayerPrefs.GetInt("skin_013_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",13);
		}
	}public void select_014(){
		if(PlayerPrefs.GetInt("skin_014_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",14);
		}
	}public void select_015(){
		if(PlayerPrefs.GetInt("skin_015_unlock")==1){
			PlayerPrefs.SetInt("skin_selected",15);
		}
	
	}
}
