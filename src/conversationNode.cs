/*
 * Holds one step of a conversation: the NPC's line, up to three player replies, and the node each
 * reply leads to.
 */
using UnityEngine;

public class conversationNode : MonoBehaviour {

	public GameObject reply1node;
	public GameObject reply2node;
	public GameObject reply3node;

	public bool isTerminator;

	public string npcLine="NPC LINE";
	public string playerReply1="PLAYER REPLY 1";
	public string playerReply2="PLAYER REPLY 2";
	public string playerReply3="PLAYER REPLY 3";


}
