/*
 * Scores a gate that a player must cross in a set direction. TestCollides reads the order in which
 * the hitIn and hitOut counters were set. It calls CompletedGate when that order matches the
 * enabled direction check, and IncompleteGate otherwise; each spawns an effect and plays a clip on
 * the shared audio source. The flags player1 and player2 latch after a player's first result, so
 * the gate counts once per player. Practice mode skips both the latch and the scoring.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PlayerGateCounter : MonoBehaviour
{
    [HideInInspector]
    public int hitIn;
    [HideInInspector]
    public int hitOut;
    [HideInInspector]
    public bool Activated = true;
    public bool CheckGoingIn;
    public bool CheckGoingOut;
    public GameObject GateWrongEffect;
    public GameObject GateCompleteEffect;
    public AudioClip audioClip;
    public AudioClip audioClipX;
    [HideInInspector]
    public GameObject[] Players;
    [HideInInspector]
    public Transform Player;
    [HideInInspector]
    public float playerNumber = 0;
    public AudioSource audioGateMaster;
    [HideInInspector]
    public StartScript startScript;
    GUI_HUD gui;
    [HideInInspector]
    public bool arrowsHidden = true;
    [HideInInspector]
    public bool arrowsVisible;
    public Transform arrowPlane;
    [HideInInspector]
    public int ranNum = 0;
    /// <summary>
    /// A value of 1 or 2 selects which latch and score TestCollides uses; any other value, such as
    /// the default 0, makes it ignore crossings.
    /// </summary>
    [HideInInspector]
    public int player = 0;
    [HideInInspector]
    public int player1;
    [HideInInspector]
    public int player2;
    public bool isPractice = false;

    public virtual void SetPlayer(int p)
    {
        player = p;
        Debug.Log("player " + p);
    }

    public virtual void Start()
    {
        // Replaces any inspector-assigned source with the one on the object tagged
        // AudioGateMaster; CompletedGate and IncompleteGate play through it.
        audioGateMaster = GameObject.FindGameObjectWithTag("AudioGateMaster").audio;
    }

    public virtual void TestCollides()
    {
        if (Activated)
        {
            // The values 1 and 2 record which counter was set first. The order 1 then 2 is judged
            // by CheckGoingOut and 2 then 1 by CheckGoingIn; any other pair leaves the counters
            // untouched.
            if (hitIn == 1 && hitOut == 2)
            {
                // The counters are cleared before judging, so the next crossing starts from zero.
                hitIn = 0;
                hitOut = 0;
                if (CheckGoingOut)
                {
                    // && binds before ||, so this reads as player 1 not yet latched, or player 2
                    // not yet latched.
                    if (player == 1 && player1 == 0 || player == 2 && player2 == 0)
                    {
                        CompletedGate(player);
                    }
                    Debug.Log("player " + player + " player1 " + player1 + " player2 " + player2);
                }
                else
                {
                    if (player == 1 && player1 == 0 || player == 2 && player2 == 0)
                    {
                        IncompleteGate();
                    }
                }
            }
            else
            {
                if (hitIn == 2 && hitOut == 1)
                {
                    hitIn = 0;
                    hitOut = 0;
                    if (CheckGoingIn)
                    {
                        if (player == 1 && player1 == 0 || player == 2 && player2 == 0)
                        {
                            CompletedGate(player);
                        }
                        Debug.Log("player " + player + " player1 " + player1 + " player2 " + player2);
                    }
                    else
                    {
                        if (player == 1 && player1 == 0 || player == 2 && player2 == 0)
                        {
                            IncompleteGate();
                        }
                    }
                }
            }
        }
    }

    public virtual void CompletedGate(int player)
    {
        Instantiate(GateCompleteEffect, transform.position + new Vector3(0, 5, 0), Quaternion.identity);
        if (audioClip != null)
        {
            audioGateMaster.clip = audioClip;
            audioGateMaster.Play();
        }
        // Only player 1 gets the ShowPoints popup, while player 2 only gains currentScoreP2.
        // startScript and gui, looked up in Main, must be set for this branch.
        if (player == 1 && isPractice == false)
        {
            player1 = 1;
            startScript.currentScore = startScript.currentScore + 1;
            gui.ShowPoints(12);
        }
        else
        {
            if (player == 2 && isPractice == false)
            {
                player2 = 1;
                startScript.currentScoreP2 = startScript.currentScoreP2 + 1;
            }
        }
    }

    public virtual void IncompleteGate()
    {
        Instantiate(GateWrongEffect, transform.position + new Vector3(0, 5, 0), Quaternion.identity);
        if (audioClipX != null)
        {
            audioGateMaster.clip = audioClipX;
            audioGateMaster.Play();
        }
        if (player == 1 && isPractice == false)
        {
            // Wrong-way crossings latch too, so a player who passes backwards cannot score this
            // gate afterwards.
            player1 = 1;
        }
        else
        {
            if (player == 2 && isPractice == false)
            {
                player2 = 1;
            }
        }
    }

    public virtual void Main()
    {
        startScript = (StartScript)FindObjectOfType(typeof(StartScript));
        gui = (GUI_HUD)FindObjectOfType(typeof(GUI_HUD));
    }
}
