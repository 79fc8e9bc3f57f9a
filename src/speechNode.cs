/*
 * Stores one NPC line, three player option strings and one integer per option, with no behaviour
 * of its own.
 */
using UnityEngine;

public class speechNode : MonoBehaviour {

    public string npcText;
    public string playerOption1;
    public string playerOption2;
    public string playerOption3;

    public int option1Node;
    public int option2Node;
    public int option3Node;

}
