/*
 * Runs once when the scene starts to seed a new save and to advance the daily login streak in
 * PlayerPrefs. A missing "Year" key reads as 0, which marks a first run and writes starting gold,
 * diamonds, stats and one of each tool. The stored day of the year is then compared with today:
 * any gap of more than one day resets the streak, the seven Daily flags and the spin chances. A
 * new day advances "Daily" by one up to 7 and refills SpinChance to 3.
 */
using UnityEngine;
using System;

public class DaliyLogIn : MonoBehaviour
{

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key never written, so this seeding happens only
        // before the first Year write below.
        if (PlayerPrefs.GetInt("Year") == 0)
        {
            PlayerPrefs.SetInt("Gold", 100);
            PlayerPrefs.SetInt("Diamond", 20);
            PlayerPrefs.SetInt("Level", 0);
            PlayerPrefs.SetInt("Index", 0);
            PlayerPrefs.SetInt("Exp", 50);
            PlayerPrefs.SetInt("Energy", 50);

            PlayerPrefs.SetInt("Attack", 1);
            PlayerPrefs.SetInt("AttackBuy", 0);
            PlayerPrefs.SetInt("Bonus", 50);
            PlayerPrefs.SetInt("BonusBuy", 0);
            PlayerPrefs.SetInt("Lucky", 0);
            PlayerPrefs.SetInt("LuckyBuy", 0);

            PlayerPrefs.SetInt("ToolAll", 1);
            PlayerPrefs.SetInt("ToolBarrier", 1);
            PlayerPrefs.SetInt("ToolTime", 1);
            PlayerPrefs.SetInt("ToolMeteor", 1);
        }
        // On a new calendar year, Day is moved back by the length of the last year, so the
        // day-of-year comparison below still works across January 1st.
        if (PlayerPrefs.GetInt("Year") < System.DateTime.Now.Year)
        {
            PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
            // Example: Day 360 in a 365-day year becomes -5 on January 1st. On a first run Day
            // reads 0 and becomes -365 or -366, so the gap check below resets the streak.
            PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("Day") - (System.DateTime.IsLeapYear(System.DateTime.Now.Year - 1) ? 366 : 365));
        }
        

        if (PlayerPrefs.GetInt("Day") < System.DateTime.Now.DayOfYear)
        {
            // Example: Day 10 with today 11 keeps the streak; Day 9 with today 11 resets Daily to
            // 0 before the step below raises it again.
            if (PlayerPrefs.GetInt("Day") < System.DateTime.Now.DayOfYear - 1)
            {
                PlayerPrefs.SetInt("Daily", 0);
                PlayerPrefs.SetInt("SpinChance", 3);

                PlayerPrefs.SetInt("Daily1", 0);
                PlayerPrefs.SetInt("Daily2", 0);
                PlayerPrefs.SetInt("Daily3", 0);
                PlayerPrefs.SetInt("Daily4", 0);
                PlayerPrefs.SetInt("Daily5", 0);
                PlayerPrefs.SetInt("Daily6", 0);
                PlayerPrefs.SetInt("Daily7", 0);
            }

            // Stores today as the last login day, so a second start on the same day skips all of
            // this.
            PlayerPrefs.SetInt("Day", System.DateTime.Now.DayOfYear);
            PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
            // The stored Hour, Minute and Second were just taken from the clock, so they are
            // compared with the clock read again; a match or an earlier stored value advances the
            // streak.
            if (PlayerPrefs.GetInt("Hour") == System.DateTime.Now.Hour)
            {
                PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
                if (PlayerPrefs.GetInt("Minute") == System.DateTime.Now.Minute)
                {
                    PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
                    if (PlayerPrefs.GetInt("Second") == System.DateTime.Now.Second)
                    {
                        PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
                        // Daily stops at 7; at that point Daily7 is cleared instead of advancing,
                        // and SpinChance is not refilled.
                        if (PlayerPrefs.GetInt("Daily") < 7)
                        {
                            PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                            PlayerPrefs.SetInt("SpinChance", 3);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Daily7", 0);
                        }
                    }
                    else if (PlayerPrefs.GetInt("Second") < System.DateTime.Now.Second)
                    {
                        PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
                        if (PlayerPrefs.GetInt("Daily") < 7)
                        {
                            PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                            PlayerPrefs.SetInt("SpinChance", 3);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Daily7", 0);
                        }
                    }
                }
                else if (PlayerPrefs.GetInt("Minute") < System.DateTime.Now.Minute)
                {
                    PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
                    PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
                    if (PlayerPrefs.GetInt("Daily") < 7)
                    {
                        PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                        PlayerPrefs.SetInt("SpinChance", 3);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Daily7", 0);
                    }
                }
            }
            else if (PlayerPrefs.GetInt("Hour") < System.DateTime.Now.Hour)
            {
                PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
                PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
                PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
                if (PlayerPrefs.GetInt("Daily") < 7)
                {
                    PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                    PlayerPrefs.SetInt("SpinChance", 3);
                }
                else
                {
                    PlayerPrefs.SetInt("Daily7", 0);
                }
            }
        }
    }

}
