/*
 * Extends canInteract with the dialogue strings for one NPC, all set as Inspector fields. There is
 * an opener, three response openers, and three branches (pos1, neu1, bad1). Each branch has a
 * dialog line plus good, neutral and bad responses, and every string defaults to an ellipsis.
 */
using UnityEngine;

public class talkToNpc : canInteract {

    public string dialogOpener = "...";

    public string goodResponseOpener = "...";
    public string neutralResponseOpener = "...";
    public string badResponseOpener = "...";

    // pos1
    public string pos1_dialog = "...";
    public string pos1_goodResponse = "...";
    public string pos1_neutralResponsw = "...";
    public string pos1_badResponse = "...";

    // neu1
    public string neu1_dialog = "...";
    public string neu1_goodResponse = "...";
    public string neu1_neutralResponsw = "...";
    public string neu1_badResponse = "...";

    // bad1
    public string bad1_dialog = "...";
    public string bad1_goodResponse = "...";
    public string bad1_neutralResponsw = "...";
    public string bad1_badResponse = "...";


    private GameObject gameManager;

    public void hasRespondedWith(string a) {
    }

    public void goToPos1() {
    }

    public override void init() {
        // Overrides canInteract's init hook. It needs a scene object tagged gameManager, or the
        // field stays null.
        gameManager = GameObject.FindGameObjectWithTag("gameManager");
    }

    public override void Trigger()
    {
    }
}
