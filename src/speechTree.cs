/*
 * Holds only Inspector data: an approach string plus three NPC choice strings for each of two
 * levels.
 */
using UnityEngine;

public class speechTree : MonoBehaviour {

    public string approach;

// A,B,C
    public string NPCchoiceALevel1;
    public string NPCchoiceBLevel1;
    public string NPCchoiceCLevel1;

// A,B, C
    public string NPCchoiceALevel2;
    public string NPCchoiceBLevel2;
    public string NPCchoiceCLevel2;
}
