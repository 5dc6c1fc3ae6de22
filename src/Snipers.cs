/*
 * Defines the sniper rifle catalogue and each rifle's saved state. A Sniper holds fixed stats plus
 * a bought flag and an ammo count, which are read from and written to PlayerPrefs on every access,
 * under keys built from the rifle's name, rather than cached. Snipers is a lazily created single
 * instance. Its constructor builds ten rifles with ids 0 to 9, indexes them by both name and id,
 * and marks the free first rifle as bought. Scene objects are linked to rifles by matching their
 * GameObject name to a rifle name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sniper
{
    public GameObject gameObject;

    public int id;
    public string name;
    public int price;
    public int clipSize;
    public int accuracy;
    public int distance;
    public int fireSpeed;
    public int ammoPrice;
    private int isBought = 0;

    /// <summary>
    /// Sets only identity, price and clip size; accuracy, distance, fireSpeed and ammoPrice are
    /// assigned afterwards by the caller, as the Snipers constructor does.
    /// </summary>
    public Sniper(int id, string name, int price, int clipSize)
    {
        this.id = id;
        this.name = name;
        this.clipSize = clipSize;
        this.price = price;
    }

    public int getIsBought()
    {
        // Keys come from the name, so renaming a rifle separates it from its saved bought flag and
        // ammo; an unset key reads as 0, meaning not bought.
        string key = "sniper_" + name + "_isBought";
        return PlayerPrefs.GetInt(key);
    }

    public void setIsBought(int value)
    {
        string key = "sniper_" + name + "_isBought";

        // The tracking event is sent on every call, whatever value is being stored.
        NativeController.trackEvent("sniper_" + name + "_isBought");

        PlayerPrefs.SetInt(key, value);
    }

    public int ammoCount
    {
        get {
            string key = "sniper_" + name + "_ammoCount";
            // The getter and the setter both clamp at zero, so ammo never reads or saves below 0;
            // e.g. setting -3 stores 0.
            int count = PlayerPrefs.GetInt(key);
            if (count < 0){
                count = 0;
            }

            return count;    
        }
        set {
            if (value < 0){
                value = 0;
            }

            string key = "sniper_" + name + "_ammoCount";
            PlayerPrefs.SetInt(key, value);
        }
    }
}

public class Snipers
{
    private static Snipers _instance;
    /// <summary>
    /// Keyed by rifle name, which is also the stem of the PlayerPrefs keys and the GameObject name
    /// that attachGameObject looks up.
    /// </summary>
    private Dictionary<string, Sniper> snipers = new Dictionary<string, Sniper>();
    /// <summary>
    /// Maps each id, 0 to 9 in construction order, to its name for getByIndex.
    /// </summary>
    private Dictionary<int, string> sniperNameMap = new Dictionary<int, string>();
    /// <summary>
    /// Changed only by getBoughtSniperNames, and only while it still holds 0.
    /// </summary>
    public int firstBoughtSniperIndex;

    private Snipers()
    {
        Sniper sniper = null;
        string sniperName;
        // Incremented after each rifle, so ids run from 0 to 9 and match the keys of
        // sniperNameMap.
        int snipedID = 0;

        sniperName = "AWC G2";
        sniper = new Sniper(snipedID, sniperName, 0, 2);
        sniper.accuracy = 2;
        sniper.distance = 2;
        sniper.fireSpeed = 3;
        sniper.ammoPrice = 0;
        // The first rifle costs 0 and is marked bought so the player owns it from the start;
        // checking first avoids sending the tracking event again on every launch.
        if (sniper.getIsBought() == 0)
        {
            sniper.setIsBought(1);
        }
        // Dictionary.Add throws on a duplicate key, so every name and id added here must be
        // unique.
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "L115A1";
        sniper = new Sniper(snipedID, sniperName, 2000, 3);
        sniper.accuracy = 3;
        sniper.distance = 2;
        sniper.fireSpeed = 3;
        sniper.ammoPrice = 5;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "SVD";
        sniper = new Sniper(snipedID, sniperName, 3000, 5);
        sniper.accuracy = 3;
        sniper.distance = 3;
        sniper.fireSpeed = 3;
        sniper.ammoPrice = 10;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "RD-12";
        sniper = new Sniper(snipedID, sniperName, 4000, 7);
        sniper.accuracy = 3;
        sniper.distance = 3;
        sniper.fireSpeed = 5;
        sniper.ammoPrice = 15;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "L115A3";
        sniper = new Sniper(snipedID, sniperName, 5000, 5);
        sniper.accuracy = 4;
        sniper.distance = 4;
        sniper.fireSpeed = 2;
        sniper.ammoPrice = 20;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "SV-98";
        sniper = new Sniper(snipedID, sniperName, 6500, 6);
        sniper.accuracy = 5;
        sniper.distance = 4;
        sniper.fireSpeed = 2;
        sniper.ammoPrice = 25;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "M14";
        sniper = new Sniper(snipedID, sniperName, 8500, 9);
        sniper.accuracy = 4;
        sniper.distance = 4;
        sniper.fireSpeed = 5;
        sniper.ammoPrice = 35;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "ESR";
        sniper = new Sniper(snipedID, sniperName, 12000, 4);
        sniper.accuracy = 5;
        sniper.distance = 5;
        sniper.fireSpeed = 3;
        sniper.ammoPrice = 40;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "Evi-665";
        sniper = new Sniper(snipedID, sniperName, 14000, 12);
        sniper.accuracy = 5;
        sniper.distance = 4;
        sniper.fireSpeed = 5;
        sniper.ammoPrice = 50;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;

        sniperName = "M200";
        sniper = new Sniper(snipedID, sniperName, 18000, 6);
        sniper.accuracy = 5;
        sniper.distance = 5;
        sniper.fireSpeed = 5;
        sniper.ammoPrice = 65;
        sniperNameMap.Add(snipedID, sniperName);
        snipers.Add(sniperName, sniper);
        snipedID++;
    }
    
    public static Snipers instance
    {
        get
        {
            // Built on first access, which is when the rifle list and the first rifle's bought
            // flag are set up.
            if (_instance == null) _instance = new Snipers();
            return _instance;
        }
    }

    public Dictionary<string, Sniper> getSnipers()
    {
        // Returns the live dictionary, so a caller's changes alter the shared catalogue.
        return snipers;
    }

    public void attachGameObject(GameObject gameObject)
    {
        Sniper sniper;
        // The GameObject's name must exactly equal a sniper name for the lookup to find a rifle.
        snipers.TryGetValue(gameObject.name, out sniper);
        sniper.gameObject = gameObject;
    }

    public Sniper getByIndex(int index)
    {
        string name;
        Sniper sniper;
        // Resolves the id to a name, then the name to a rifle; an unknown id returns null.
        if (sniperNameMap.TryGetValue(index, out name) && snipers.TryGetValue(name, out sniper))
        {
            return sniper;
        }

        return null;
    }

    public Sniper getByName(string name)
    {
        Sniper sniper;
        if (snipers.TryGetValue(name, out sniper)){
            return sniper;
        }

        return null;
    }

    public Dictionary<int, string> getBoughtSniperNames()
    {
        // Keys are a running count of bought rifles in the dictionary's enumeration order, not
        // rifle ids; e.g. if only AWC G2 and RD-12 are bought, the result is {0: "AWC G2", 1:
        // "RD-12"}.
        Dictionary<int, string> names = new Dictionary<int, string>();
        int counter = 0;
        foreach (KeyValuePair<string, Sniper> entry in snipers)
        {
            // Reads PlayerPrefs for each rifle on every call, so the result includes purchases
            // made since the previous call.
            if (entry.Value.getIsBought() > 0)
            {
                names.Add(counter, entry.Key);
                if (firstBoughtSniperIndex == 0)
                {
                    firstBoughtSniperIndex = counter;
                }
                counter++;
            }
        }
        return names;
    }
}
