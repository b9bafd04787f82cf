/*
 * Tracks how far each of four cosmetic lists is unlocked, as the highest unlocked index per list,
 * along with a count of games played. It persists these as JSON in UnlockData.dat under
 * Application.persistentDataPath, and every change is written straight back. Awake loads that file
 * or writes defaults. AddGamePlayed counts games and, at gamesToNextUnlock, calls UnlockRandom,
 * which picks a list with room, raises its cap, shows the unlock panel and focuses its button. The
 * ArrayLength fields are not saved, so they must be set before any unlock call.
 */
using UnityEngine;
using System.IO;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UnlockSaveManager : MonoBehaviour
{
    public int maxPrimarySkins;
    public int maxSecondarySkins;
    public int maxPrimaryColors;
    public int maxSecondaryColors;

    public int primarySkinArrayLength;
    public int secondarySkinArrayLength;
    public int primaryColorArrayLength;
    public int secondaryColorArrayLength;

    [SerializeField]
    private int numberOfGamesPlayed;
    public int gamesToNextUnlock;

    public GameObject unlockPanel;
    public GameObject unlockText;
    public GameObject okayButton;
    public GameObject eventSystem;
    public GameObject winnerText;

    public void Awake()
    {
        Load(this);
    }

    // Update is called once per frame
    public void Update()
    {
        
    }

    /// <summary>
    /// Raises the cap by one but never past the last index. With primarySkinArrayLength 5, a cap of
    /// 3 becomes 4, and a cap of 4 or more is set to 4. The other three Unlocked methods follow the
    /// same rule for their own list.
    /// </summary>
    public void UnlockedNewPrimarySkin()
    {
        if(maxPrimarySkins < primarySkinArrayLength - 1)
        {
            maxPrimarySkins++;
        }
        else
        {
            maxPrimarySkins = primarySkinArrayLength - 1;
        }

        Save(this);
    }

    public void UnlockedNewSecondarySkin()
    {
        if (maxSecondarySkins < secondarySkinArrayLength - 1)
        {
            maxSecondarySkins++;
        }
        else
        {
            maxSecondarySkins = secondarySkinArrayLength - 1;
        }

        Save(this);
    }

    public void UnlockedNewPrimaryColor()
    {
        if (maxPrimaryColors < primaryColorArrayLength - 1)
        {
            maxPrimaryColors++;
        }
        else
        {
            maxPrimaryColors = primaryColorArrayLength - 1;
        }

        Save(this);
    }

    public void UnlockedNewSecondaryColor()
    {
        if (maxSecondaryColors < secondaryColorArrayLength - 1)
        {
            maxSecondaryColors++;
        }
        else
        {
            maxSecondaryColors = secondaryColorArrayLength - 1;
        }

        Save(this);
    }

    /// <summary>
    /// The caps come from the passed instance, but the game count always comes from this one. The
    /// file is overwritten whole on every call.
    /// </summary>
    public void Save(UnlockSaveManager currentValue)
    {
        UnlockData data = new UnlockData();

        data.primarySkinIndexMax = currentValue.maxPrimarySkins;
        data.secondarySkinIndexMax = currentValue.maxSecondarySkins;
        data.primaryColorIndexMax = currentValue.maxPrimaryColors;
        data.secondaryColorIndexMax = currentValue.maxSecondaryColors;
        data.numberOfGamesPlayed = numberOfGamesPlayed;

        File.WriteAllText(Application.persistentDataPath + "/UnlockData.dat", JsonUtility.ToJson(data));
    }

    public void Load(UnlockSaveManager currentValues)
    {
        // JsonUtility leaves any field missing from the file at 0, so a partial file loads those
        // caps as 0 rather than as the defaults below.
        if(File.Exists(Application.persistentDataPath + "/UnlockData.dat"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/UnlockData.dat");

            UnlockData data = JsonUtility.FromJson<UnlockData>(json);

            currentValues.maxPrimarySkins = data.primarySkinIndexMax;
            currentValues.maxSecondarySkins = data.secondarySkinIndexMax;
            currentValues.maxPrimaryColors = data.primaryColorIndexMax;
            currentValues.maxSecondaryColors = data.secondaryColorIndexMax;
            numberOfGamesPlayed = data.numberOfGamesPlayed;
        }
        else
        {
            Debug.Log("No save data found");

            // These are the first-run defaults; writing them at once means the next launch takes
            // the file branch.
            currentValues.maxPrimarySkins = 2;
            currentValues.maxSecondarySkins = 2;
            currentValues.maxPrimaryColors = 4;
            currentValues.maxSecondaryColors = 4;
            numberOfGamesPlayed = 0;

            Save(this);
        }
    }

    public void AddGamePlayed()
    {
        numberOfGamesPlayed++;

        // With gamesToNextUnlock 3, the first two calls only count and save, and the third unlocks
        // and resets the count to 0.
        if(numberOfGamesPlayed >= gamesToNextUnlock)
        {
            UnlockRandom();
            numberOfGamesPlayed = 0;
        }

        Save(this);
    }

    public void UnlockRandom()
    {
        winnerText.SetActive(false);

        // The int overload of Random.Range excludes the upper bound, so this picks 0 to 3, one
        // value per list.
        int unlockValue = Random.Range(0, 4);
        numberOfGamesPlayed = 0;

        // When every list is at its last index, the value 4 matches no case, so nothing is
        // unlocked and no retry happens.
        if(maxPrimarySkins >= primarySkinArrayLength - 1 && maxSecondarySkins >= secondarySkinArrayLength - 1 &&
            maxPrimaryColors >= primaryColorArrayLength - 1 && maxSecondaryColors >= secondaryColorArrayLength - 1)
        {
            unlockValue = 4;
            winnerText.SetActive(true); // Nothing left to unlock, so no panel: the winner text stays
        }

        switch(unlockValue)
        {
            case 0:
                if(maxPrimarySkins < primarySkinArrayLength - 1)
                {
                    UnlockedNewPrimarySkin();

                    unlockPanel.SetActive(true);
                    unlockText.GetComponent<TextMeshProUGUI>().text = "You unlocked a new\nPrimary Skin!";
                    EventSystem.current.SetSelectedGameObject(okayButton);
                }
                else
                {
                    // Draws a new list at random. Because the check above guarantees that at least
                    // one list has room, some draw succeeds, though the number of retries is
                    // random. Each retry also hides the winner text again and saves on its own.
                    UnlockRandom();
                }
                
                break;

            case 1:
                if(maxSecondarySkins < secondarySkinArrayLength - 1)
                {
                    UnlockedNewSecondarySkin();

                    unlockPanel.SetActive(true);
                    unlockText.GetComponent<TextMeshProUGUI>().text = "You unlocked a new\nSecondary Skin!";
                    EventSystem.current.SetSelectedGameObject(okayButton);
                }
                else
                {
                    UnlockRandom();
                }

                break;

            case 2:
                if(maxPrimaryColors < primaryColorArrayLength - 1)
                {
                    UnlockedNewPrimaryColor();

                    unlockPanel.SetActive(true);
                    unlockText.GetComponent<TextMeshProUGUI>().text = "You unlocked a new\nPrimary Color!";
                    EventSystem.current.SetSelectedGameObject(okayButton);
                }
                else
                {
                    UnlockRandom();
                }

                break;

            case 3:
                if(maxSecondaryColors < secondaryColorArrayLength - 1)
                {
                    UnlockedNewSecondaryColor();

                    unlockPanel.SetActive(true);
                    unlockText.GetComponent<TextMeshProUGUI>().text = "You unlocked a new\nSecondary Color!";
                    EventSystem.current.SetSelectedGameObject(okayButton);
                }
                else
                {
                    UnlockRandom();
                }

                break;
        }

        Save(this);
    }

    /// <summary>
    /// Brings back the winner text that UnlockRandom hid, then cycles the EventSystem object off
    /// and on.
    /// </summary>
    public void CloseUnlockPanel()
    {
        unlockPanel.SetActive(false);
        winnerText.SetActive(true);
        eventSystem.SetActive(false);
        eventSystem.SetActive(true);
    }
}

/// <summary>
/// JsonUtility uses these public field names as JSON keys, so renaming one makes existing save
/// files load that field as 0.
/// </summary>
[System.Serializable]
class UnlockData
{
    public int primarySkinIndexMax;
    public int secondarySkinIndexMax;

    public int primaryColorIndexMax;
    public int secondaryColorIndexMax;

    public int numberOfGamesPlayed;
}
