/*
 * Decides on Awake whether to show the daily award menu, by comparing a stored
 * "PreviousLoggedInTime" string with the current time. An award is granted when the year, month or
 * day component of the date has increased, and the stored time is then reset to now. Otherwise it
 * works out hours and minutes remaining into private fields. Instance is set in Awake, before the
 * check runs.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;

public class AwardManager : MonoBehaviour
{
    //---------------------------------
    //	public data member
    //---------------------------------
    public GameObject AwardMenu = null;
    public String SPreviousTime;

	private String PrevStringHour;
	private String CurrStringHour;
	private String PrevStringMin;
	private String CurrStringMin;
    public DateTime Predatetime = new DateTime();
    public DateTime Currdatetime = new DateTime();
	private int _totalHour = 24;
	private int _totalMin = 60;
	//---------------------------------
	//	private data member
	//---------------------------------
	private int _calculatetemp;
	
	private int _hourLeft;
	private int _minLeft;


    public static AwardManager Instance
    {
        get;
        private set;
    }


    private void Awake()
    {
        Instance = this;

        // The check also rewrites the stored time when it grants an award, so it runs only once
        // per Awake.
        bool enable = ValidateReward();
        if (enable)
        {
            AwardMenu.SetActive(true);
        }

    }

    //---------------------------------
    //	daily Reward , validation
    //---------------------------------
     public bool ValidateReward()
    {
        bool Isset = false;

        int dayGap = 0;
        int monthGap = 0;
        int yearGap = 0;

        this.SPreviousTime = PlayerPreffManager.Instance.LoadString("PreviousLoggedInTime");
        Currdatetime = DateTime.Now;

		
        // 1st time 
        if (this.SPreviousTime == string.Empty)
        {
            PlayerPreffManager.Instance.SaveString("PreviousLoggedInTime", string.Empty);
            // First run: an award is granted and the current time is stored by the next call.
            Isset = true;

            // 1st time , save current time
            this.SaveCurrentTime();
            
        }
        else
        {
            // The stored text comes from DateTime.ToString, so the parse depends on both using the
            // same culture format.
            this.Predatetime = Convert.ToDateTime(this.SPreviousTime);

            // Only calendar fields are compared, not elapsed time: 23:50 followed by 00:10 the
            // next day gives a day gap of 1 and an award.
            dayGap = Currdatetime.Day - Predatetime.Day;
            monthGap = Currdatetime.Month - Predatetime.Month;
            yearGap = Currdatetime.Year - Predatetime.Year;


            if (yearGap > 0)
            {
                Isset = true;
                this.SaveCurrentTime();

            }
            else if (monthGap > 0 && yearGap == 0)
            {
                // For example, March 31 followed by April 1 gives a month gap of 1 with a year gap
                // of 0.
                Isset = true;
                this.SaveCurrentTime();


            }
            else if (dayGap > 0 && monthGap == 0)
            {
                // The day gap counts only within the same month.
                Isset = true;
                this.SaveCurrentTime();
            }
            else
            {
                // No award, so the remaining wait is computed from the stored and current times.
                this.TimeLeftForAward();
                Isset = false;
            }

        }
        return Isset;
    }

    //-------------------------------
    //	save Current Time
    //-------------------------------
     public void SaveCurrentTime()
    {
        Predatetime = DateTime.Now;
        SPreviousTime = Predatetime.ToString();
        PlayerPreffManager.Instance.SaveString("PreviousLoggedInTime", SPreviousTime);
    }

    //-------------------------------
    //	left Time for next reward
    //-------------------------------
     public void TimeLeftForAward()
    {

        // Hours and minutes are formatted as text and parsed back to integers for the branch
        // comparisons below.
        this.PrevStringHour = String.Format("{0:HH}", Predatetime);
        this.CurrStringHour = String.Format("{0:HH}", Currdatetime);

        this.PrevStringMin = String.Format("{0:mm}", Predatetime);
        this.CurrStringMin = String.Format("{0:mm}", Currdatetime);


        int currhh = Convert.ToInt32(CurrStringHour);
        int prevhh = Convert.ToInt32(PrevStringHour);

        int currmm = Convert.ToInt32(CurrStringMin);
        int prevmm = Convert.ToInt32(PrevStringMin);

        if (prevhh == currhh && prevmm != currmm)
        {

            // For example, 10:05 followed by 10:25 gives a difference of 20, so 23 hours and 40
            // minutes remain.
            this._calculatetemp = Mathf.Abs(currmm - prevmm);
            this._hourLeft = this._totalHour - 1;
            this._minLeft = this._totalMin - this._calculatetemp;

        }

        else if (prevhh == currhh && prevmm == currmm)
        {

            // An identical hour and minute yields 24 hours and 0 minutes.
            this._hourLeft = this._totalHour;
            this._minLeft = Mathf.Abs(currmm - prevmm);
        }

        else if (currhh > prevhh && currmm <= prevmm)
        {

            // For example, 10:30 followed by 13:30 gives 24 - 3 = 21 hours and 0 minutes. When the
            // current hour is earlier than the stored hour, no branch matches and the fields keep
            // their earlier values.
            this._calculatetemp = currhh - prevhh;
            this._hourLeft = this._totalHour - this._calculatetemp;
            this._minLeft = prevmm - currmm;

        }
        else if (currhh > prevhh && currmm > prevmm)
        {
            // For example 10:05 to 13:25 gives 24 - 3 - 1 = 20 hours and 60 - 20 = 40 minutes.
            this._calculatetemp = currhh - prevhh;
            this._hourLeft = this._totalHour - this._calculatetemp;
            this._hourLeft = this._hourLeft - 1;
            this._minLeft = this._totalMin - (currmm - prevmm);
        }

    }


}
