/*
 * Drives a team-selection panel. Each child of this object is one player's slot, and the same
 * position in SelectedAvatar holds that slot's index into ListOfAvatars, or -1 when the slot is
 * hidden. Team-count buttons show or hide slots and pick free avatars for them. The next and
 * previous arrows cycle a slot past avatars already taken. TeamsSelected hands the chosen sprites
 * to another ICreatePlayers component, then dissolves and hides the panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AvatarController : MonoBehaviour, ICreatePlayers
{
    /// <summary>
    /// Its ICreatePlayers component receives the chosen team sprites, the answer count and the time
    /// limit.
    /// </summary>
    public GameObject GameObjectWithInterfaceCreatePlayers;
    
    /// <summary>
    /// Position i matches transform child i. Hidden slots are set to -1 so they never match a real
    /// avatar index.
    /// </summary>
    public List<int> SelectedAvatar= new List<int>();
    public List<Sprite> ListOfAvatars = new List<Sprite>();
    /// <summary>
    /// Starts at 1 so the first call with a different count updates the highlight and the slots.
    /// </summary>
    [SerializeField]
    private int numberOfTeams = 1;

    public Material DissolveMaterial;
    public List<Image> ImagesToDissolve = new List<Image>();

    //for test feature
    public Sprite unTicked;
    public Sprite ticked;
    public Image Option1, Option2;

    public GameObject WhiteBackgroundPanel;
    public void Awake()
    {
        // The dissolve material is shared, so it is reset here to the value the closing tween
        // starts from.
        DissolveMaterial.SetFloat("DissolveValue", 1);
        Canvas.ForceUpdateCanvases();
    }

    public void Start()
    {
        Canvas.ForceUpdateCanvases();
    }

    public void NumberOfTeamsSelected(int _numberOfTeams)
    {
        if (numberOfTeams != _numberOfTeams)
        {
            // Team-count buttons sit under the parent's first child at index count-1: the old
            // button turns gray and the new one is highlighted.
            transform.parent.GetChild(0).GetChild(numberOfTeams - 1).GetComponent<Image>().color = Color.gray;
            transform.parent.GetChild(0).GetChild(_numberOfTeams - 1).GetComponent<Image>().color = new Color(0.238f, 0.566f, 0.881f, 1);
            numberOfTeams = _numberOfTeams;
            switch (numberOfTeams)
            {
                case 1:
                    {
                        // Slot 0 is never hidden. Every other slot above the team count is
                        // deactivated and cleared to -1.
                        transform.GetChild(1).gameObject.SetActive(false);
                        transform.GetChild(2).gameObject.SetActive(false);
                        if (transform.childCount == 4)
                        {
                            transform.GetChild(3).gameObject.SetActive(false);
                        }
                        
                        SelectedAvatar[1] = -1;
                        SelectedAvatar[2] = -1;
                        if (transform.childCount == 4)
                        {
                            SelectedAvatar[3] = -1;
                        }
                        break;
                    }
                case 2:
                    {
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(false);
                        if (transform.childCount == 4)
                        {
                            transform.GetChild(3).gameObject.SetActive(false);
                        }

                        // A slot is activated before its avatar is chosen. Starting from -1, the
                        // first candidate is index 0.
                        SelectNextAvailableAvatar(1);
                        SelectedAvatar[2] = -1;
                        if (transform.childCount == 4)
                        {
                            SelectedAvatar[3] = -1;
                        }
                        break;
                    }
                case 3:
                    {
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);

                        SelectNextAvailableAvatar(1);
                        // Slots that were already visible are also moved on to their next free
                        // avatar, so their pictures can change.
                        SelectNextAvailableAvatar(2);

                        if (transform.childCount == 4)
                        {
                            transform.GetChild(3).gameObject.SetActive(false);
                            SelectedAvatar[3] = -1;
                        }

                        break;
                    }
                case 4:
                    {
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);

                        SelectNextAvailableAvatar(1);
                        SelectNextAvailableAvatar(2);

                        if (transform.childCount == 4)
                        {
                            transform.GetChild(3).gameObject.SetActive(true);
                            
                            SelectNextAvailableAvatar(3);
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Steps forward one index at a time, wrapping past the end, until no visible slot holds the
    /// candidate. For example, with 5 avatars and a current index of 4, number 1 gives 5, which
    /// wraps to 0; if a visible slot holds 0, the next try is 1.
    /// </summary>
    public void SelectNextAvailableAvatar(int player)
    {
        int newIndex = -1;
        bool itworks = true;
        int number = 0;
        do
        {
            itworks = true;
            number++;
            if (SelectedAvatar[player] + number < ListOfAvatars.Count)
            {
                newIndex = SelectedAvatar[player] + number;
            }
            else
            {
                newIndex = SelectedAvatar[player] + number - ListOfAvatars.Count;
            }
            for (int a = 0; a < SelectedAvatar.Count; a++)
            {
                                                        //only check if its enabled
                if(transform.GetChild(a).gameObject.activeInHierarchy && SelectedAvatar[a] == newIndex)
                {
                    itworks = false;
                }
            }
        } while (!itworks);

        SelectedAvatar[player] = newIndex;
        // Child 0 of the slot shows the sprite and child 3 holds the label, which is built from
        // the sprite's name.
        transform.GetChild(player).GetChild(0).GetComponent<Image>().sprite = ListOfAvatars[SelectedAvatar[player]];
        transform.GetChild(player).GetChild(3).GetComponent<TMP_Text>().text = "Team " + ListOfAvatars[SelectedAvatar[player]].name;
    }

    /// <summary>
    /// Mirrors the forward search, moving down and wrapping below 0. For example, with 5 avatars, 0
    /// - 1 becomes 4.
    /// </summary>
    public void SelectPreviousAvailableAvatar(int player)
    {
        int newIndex = -1;
        bool itworks = true;
        int number = 0;
        do
        {
            itworks = true;
            number++;
            if (SelectedAvatar[player] - number >= 0)
            {
                newIndex = SelectedAvatar[player] - number;
            }
            else
            {
                newIndex = SelectedAvatar[player] - number + ListOfAvatars.Count;
            }

            for (int a = 0; a < SelectedAvatar.Count; a++)
            {
                // Every slot is compared here, including hidden ones, but their -1 never equals a
                // real index.
                if (SelectedAvatar[a] == newIndex)
                {
                    itworks = false;
                }
            }
        } while (!itworks);

        SelectedAvatar[player] = newIndex;
        transform.GetChild(player).GetChild(0).GetComponent<Image>().sprite = ListOfAvatars[SelectedAvatar[player]];
        transform.GetChild(player).GetChild(3).GetComponent<TMP_Text>().text = "Team " + ListOfAvatars[SelectedAvatar[player]].name;
    }

    public void TeamsSelected()
    {
        //give playercontroller the selected Teams with names
        List<Sprite> teamAvatars = new List<Sprite>();
        for (int a = 0; a < numberOfTeams; a++)
        {
            // Only the first numberOfTeams slots are read, which are the visible ones.
            teamAvatars.Add(ListOfAvatars[SelectedAvatar[a]]);
        }

        GameObjectWithInterfaceCreatePlayers.GetComponent<ICreatePlayers>().CreateThePlayers(teamAvatars);


        //destroy SelectPlayer UI
        DissolveMaterial.SetFloat("DissolveValue", 1);
        for(int a = 0; a < ImagesToDissolve.Count; a++)
        {
            ImagesToDissolve[a].material = DissolveMaterial;
        }
        // Drives the dissolve value from 1 to 0 over 1.2 seconds through DissolvePanel, then hides
        // the panel.
        LeanTween.value(transform.parent.gameObject, DissolvePanel, 1, 0, 1.2f).setOnComplete(HideSelectPlayersPanel);

        //fade out texts
        foreach (TMP_Text text in transform.parent.GetComponentsInChildren<TMP_Text>())
        {
            // The texts fade out over half a second, and the fade ignores the time scale.
            text.CrossFadeAlpha(0, .5f, true);
        }
    }

    public void DissolvePanel(float val)
    {
        // Called by the tween on every update with the current value.
        DissolveMaterial.SetFloat("DissolveValue", val);
    }

    void HideSelectPlayersPanel()
    {
        // Deactivates the whole selection panel, including this object.
        transform.parent.gameObject.SetActive(false);
        if (WhiteBackgroundPanel != null)
        {
            WhiteBackgroundPanel.SetActive(false);
        }
    }


    //This is for the test feature
    public void ChangeInNumberOfPossibleAnswers(int possibleAnswers)
    {
        // The choice is forwarded before the checkbox sprites are updated. A value of 2 ticks the
        // first option, and any other value ticks the second.
        GameObjectWithInterfaceCreatePlayers.GetComponent<ICreatePlayers>().ChangeInNumberOfPossibleAnswers(possibleAnswers);

        if(possibleAnswers == 2)
        {
            Option1.sprite = ticked;
            Option2.sprite = unTicked;
        }
        else
        {
            Option1.sprite = unTicked;
            Option2.sprite = ticked;
        }
    }

    public void TimeLimitSet(int _timeLimit)
    {
        // The value is scaled by ten before it is passed on, so 3 is sent as 30. A value of 0
        // ticks the first option.
        GameObjectWithInterfaceCreatePlayers.GetComponent<ICreatePlayers>().SetTimeLimit(_timeLimit * 10);
        if(_timeLimit == 0)
        {
            Option1.sprite = ticked;
            Option2.sprite = unTicked;
        }
        else
        {
            Option1.sprite = unTicked;
            Option2.sprite = ticked;
        }
    }

    /// <summary>
    /// These ICreatePlayers members do nothing here. They exist so this class satisfies the
    /// interface.
    /// </summary>
    public void CreateThePlayers(List<Sprite> TeamAvatars)
    {
    }

    public void SetTimeLimit(int timeLimit)
    {
    }

    public void ReceiveDiceOrCoinResult(int value)
    {
    }
}
