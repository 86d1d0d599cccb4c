/*
 * Runs a daily login reward. Each frame it restarts get_Time, which downloads a time page and
 * splits it into year, month, day, hour, minute and second strings. Once a second,
 * next_reward_text either shows a claim button or shows the time left. get_reward is wired to that
 * button: it pays coins that grow with a streak count kept in PlayerPrefs, stores the claim time,
 * locks claims and shows an ad. The string fields must hold parsed numbers before the other
 * methods convert them with Convert.ToInt32.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class every_day_reward : MonoBehaviour
{
	string time_date;
	string date;
	public string year;
	public string month;
	public string day;
	string time;
	public string second;
	public string minute;
	public string hour;
	public int hour_text;
	public int minute_text;
	public int second_text;
	public Text next_reward_time;
	/// <summary>
	/// Month times 30 plus day of the last claim, loaded in Start; an approximate day index
	/// compared against today's to spot a gap.
	/// </summary>
	public int date_value;
	public string[] date_words=new string[50];
	public GameObject reward_button;
	bool create_reward_button;
	// Use this for initialization
	void Start ()
	{
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		InvokeRepeating("next_reward_text",1,1);
		date_value=PlayerPrefs.GetInt("last__month")*30+PlayerPrefs.GetInt("last__day");
	}
	System.Collections.IEnumerator get_Time() 
	{			
		WWW www = new WWW("http://www.weather.gov.hk/cgi-bin/hko/ntime.pl");			
		yield return www;		
		time_date=www.text;
		// The page is split on colons and pieces are taken from fixed positions. The date-and-hour
		// piece is split on spaces, then the date on slashes into day, month and year, so any
		// change in the page layout shifts every index here.
		string[] words=time_date.Split(':');
		date=words[44];
		date_words=date.Split(' ');
		date=date_words[1];
		hour=date_words[2];
		date_words=date.Split('/');
		year=date_words[2];
		month=date_words[1];
		day=date_words[0];
		minute=words[45];
		second=words[46];
		// Drops everything from the first '<' after the seconds value.
		string[] second_words=second.Split('<');
		second=second_words[0];
	}
	public void get_reward(){
		// First claim ever: the streak starts at 1 for 50 coins. Claims are then locked, so the
		// block below is skipped on this call.
		if(PlayerPrefs.GetInt("log_in_day")==0){
			PlayerPrefs.SetInt("log_in_day",1);
			PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+50*PlayerPrefs.GetInt("log_in_day"));
			PlayerPrefs.SetInt("last_year",System.Convert.ToInt32(year));
			PlayerPrefs.SetInt("last__month",System.Convert.ToInt32(month));
			PlayerPrefs.SetInt("last__day",System.Convert.ToInt32(day));
			PlayerPrefs.SetInt("last_second",System.Convert.ToInt32(second));
			PlayerPrefs.SetInt("last_minute",System.Convert.ToInt32(minute));
			PlayerPrefs.SetInt("last_hour",System.Convert.ToInt32(hour));
			PlayerPrefs.SetInt("unable_to_get_reward",1);
			Destroy(GameObject.Find("reward_button"));
		}
		if(PlayerPrefs.GetInt("unable_to_get_reward")==0){
			// Outside December, a jump of more than one in the month*30+day index resets the
			// streak before it is incremented. For example, a last claim on 3/5 (95) and a claim
			// now on 3/7 (97) differ by 2, so the count restarts at 1.
			if((PlayerPrefs.GetInt("last__month")!=12&&System.Convert.ToInt32(month)*30+System.Convert.ToInt32(day)-date_value>1)||(PlayerPrefs.GetInt("last__month")==12&&System.Convert.ToInt32(month)*30+System.Convert.ToInt32(day)-date_value<-380)){
				PlayerPrefs.SetInt("log_in_day",0);
			}
			PlayerPrefs.SetInt("log_in_day",PlayerPrefs.GetInt("log_in_day")+1);
			// Pays 50 times the streak day, so day 3 pays 150.
			PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+50*PlayerPrefs.GetInt("log_in_day"));
			PlayerPrefs.SetInt("last_year",System.Convert.ToInt32(year));
			PlayerPrefs.SetInt("last__month",System.Convert.ToInt32(month));
			PlayerPrefs.SetInt("last__day",System.Convert.ToInt32(day));
			PlayerPrefs.SetInt("last_second",System.Convert.ToInt32(second));
			PlayerPrefs.SetInt("last_minute",System.Convert.ToInt32(minute));
			PlayerPrefs.SetInt("last_hour",System.Convert.ToInt32(hour));
			// After the seventh-day payout the count is stored as 1, so the next consecutive claim
			// pays as day 2.
			if(PlayerPrefs.GetInt("log_in_day")==7){
				PlayerPrefs.SetInt("log_in_day",1);
			}
			PlayerPrefs.SetInt("unable_to_get_reward",1);
			PlayerPrefs.SetInt("date_value",PlayerPrefs.GetInt("last__month")*30+PlayerPrefs.GetInt("last__day"));
		}
		// Refreshes the shared coin display, then shows an ad on every claim.
		GameObject.Find("coin_canvas").SendMessage("coin_text");
		UnityEngine.Advertisements.Advertisement.Show();
	}
	public void next_reward_text(){
		if(PlayerPrefs.GetInt("unable_to_get_reward")==0){
			next_reward_time.text="Tap to get Reward Now";
			// The flag keeps the button from being instantiated, and its listener from being
			// added, more than once per component.
			if(!create_reward_button){
			Instantiate(reward_button,transform.position,transform.rotation).name="reward_button";
			create_reward_button=true;
			Button button=GameObject.Find("reward_button").GetComponent<Button>();
			button.onClick.AddListener(get_reward);
			}
		}
		else{
			// The time since the last claim, dates included, is subtracted from 23:59:59 and shown in
			// hours, minutes and seconds. Claims reopen once all three reach zero or below.
			second_text=86399-(int)(new System.DateTime(System.Convert.ToInt32(year),System.Convert.ToInt32(month),System.Convert.ToInt32(day),System.Convert.ToInt32(hour),System.Convert.ToInt32(minute),System.Convert.ToInt32(second))-new System.DateTime(PlayerPrefs.GetInt("last_year"),PlayerPrefs.GetInt("last__month"),PlayerPrefs.GetInt("last__day"),PlayerPrefs.GetInt("last_hour"),PlayerPrefs.GetInt("last_minute"),PlayerPrefs.GetInt("last_second"))).TotalSeconds;
			// For example, 3,600 seconds since the last claim leaves 82,799, shown as 22:59:59.
			hour_text=second_text/3600;
			minute_text=second_text/60%60;
			second_text%=60;
			next_reward_time.text="Next reward: "+hour_text+":"+minute_text+":"+second_text;
			if(hour_text<=0&&minute_text<=0&&second_text<=0){
				PlayerPrefs.SetInt("unable_to_get_reward",0);
			}		
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Starts a new download every frame; the string fields keep their last parsed values until
		// a download finishes.
		StartCoroutine("get_Time");
	
	}
}
