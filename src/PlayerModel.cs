/*
 * Keeps the player's saved progress (armory, aids, gold, money, highest achieved level, business
 * tickets and preferred sniper) in PlayerPrefs behind one lazily created instance. Each setter
 * writes its value to PlayerPrefs straight away. Getters re-read the stored value only when the
 * cached field is zero or below. A business ticket for a level id goes from bought, to used, to a
 * time lock that counts down in seconds.
 */
using UnityEngine;
using System;

public class PlayerModel
{
    private int armory;
    private int aids;
    private int gold;
    private int money;
    public const int initialMoney = 4000;
    public const int maxMoney = 100000;
    private int achievedLevel;

    private static PlayerModel _instance;
    
    private PlayerModel()
    {
        // GetInt returns 0 for a missing key, so the starting values (4000 money, one aid, one
        // armory) are written only on the first run, before the flag is set to 1.
        if (PlayerPrefs.GetInt("player_first_run") == 0)
        {
            setMoney(initialMoney);
            setAids(1);
            setArmory(1);
            setGold(0);
            setAchievedLevel(0);
            PlayerPrefs.SetInt("player_first_run", 1);
        }
    }
    
    public static PlayerModel instance
    {
        get
        {
            // Created on first access, which is also when the first-run seeding in the constructor
            // happens.
            if (_instance == null) _instance = new PlayerModel();
            return _instance;
        }
    }
    
    public int getArmory()
    {
        // A cached value of zero or below counts as not loaded, so a stored 0 is read again from
        // PlayerPrefs on every call.
        if (armory <= 0)
        {
			armory = PlayerPrefs.GetInt("player_armory");
        }
        return armory;
    }

    public void setArmory(int ammount)
    {
        armory = ammount;
        PlayerPrefs.SetInt("player_armory", armory);
    }
    
    public int getAids()
    {
        if (aids <= 0)
        {
			aids = PlayerPrefs.GetInt("player_aids");
        }
        return aids;
    }
    
    public void setAids(int ammount)
    {
        aids = ammount;
        PlayerPrefs.SetInt("player_aids", aids);
    }
    
    public int getGold()
    {
        if (gold <= 0)
        {
            gold = PlayerPrefs.GetInt("player_gold");
        }
        return gold;
    }
    
    public void setGold(int ammount)
    {
        gold = ammount;
        PlayerPrefs.SetInt("player_gold", gold);
    }

    public int getMoney()
    {
        if (money <= 0)
        {
            money = PlayerPrefs.GetInt("player_money");
        }
        return money;
    }
    
    public void setMoney(int ammount)
    {
        money = ammount;
        PlayerPrefs.SetInt("player_money", money);
    }

    public void addMoney(int ammount)
    {
        // Goes through getMoney so the stored amount is loaded first; a negative amount subtracts,
        // e.g. 4000 plus -1500 stores 2500.
        money = ammount+getMoney();
        PlayerPrefs.SetInt("player_money", money);
    }

    public int getAchievedLevel()
    {
        if (achievedLevel <= 0)
        {
            achievedLevel = PlayerPrefs.GetInt("player_level");
        }
        return achievedLevel;
    }
    
    public void setAchievedLevel(int number)
    {
        achievedLevel = number;
        PlayerPrefs.SetInt("player_level", achievedLevel);
    }

    public bool isBusinessTicketBought(int levelID)
    {
        // Any non-zero stored flag counts as bought; buyBusinessTicket sets it to 1 and
        // setBusinessTicketUsed clears it to 0.
        if (PlayerPrefs.GetInt("business_ticket_is_bought_" + levelID) != 0)
        {
            return true;
        }
        
        return false;
    }

    public float getBusinessLevelRemainingTime(int levelID)
    {
        try
        {
            DateTime currenttime = DateTime.Now;
            // The lock end is stored as the string form of DateTime.ToBinary; a missing or
            // unparsable value throws, and the catch returns 0, meaning not locked.
            Int64 value = Convert.ToInt64(PlayerPrefs.GetString("business_ticket_locked_till_" + levelID));
            DateTime lockedTill = DateTime.FromBinary(value);

            TimeSpan remaining = lockedTill.Subtract(currenttime);

            float seconds = (float)remaining.TotalSeconds;

            // Clamped so that an expired lock reads as 0 rather than as a negative time.
            if (seconds < 0f)
            {
                seconds = 0f;
            }

            return seconds;
        } catch (Exception) {
            return 0f;
        }
        
    }

    public void buyBusinessTicket(Level level)
    {
        setMoney(getMoney() - level.price);
        PlayerPrefs.SetInt("business_ticket_is_bought_" + level.id, 1);
    }

    public void setBusinessTicketUsed(Level level)
    {
        PlayerPrefs.SetInt("business_ticket_is_bought_" + level.id, 0);

        DateTime currenttime = DateTime.Now;
        // Example: with level.lockDays of 3 the lock ends three days from now, so
        // getBusinessLevelRemainingTime first returns about 259200 seconds and counts down to 0.
        DateTime lockedTill = currenttime.AddDays(level.lockDays);
        PlayerPrefs.SetString("business_ticket_locked_till_" + level.id, lockedTill.ToBinary().ToString());
    }

    public int preferedSniperId
    {
        get
        {
            string key = "prefered_sniper_id";
            return PlayerPrefs.GetInt(key, 0);
        }
        set
        {
            // Negative ids are stored as 0; the getter also falls back to 0 when nothing is saved.
            if (value < 0){
                value = 0;
            }
            string key = "prefered_sniper_id";
            PlayerPrefs.SetInt(key, value);
        }
    }
}
