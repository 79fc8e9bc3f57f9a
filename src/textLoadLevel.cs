using UnityEngine;

/// <summary>
/// A touchText button that loads levelToLoad on release and sets timeScale back to 1.
/// </summary>
public class textLoadLevel : touchText
{
    
    public string levelToLoad;
    public override void Trigger() {
        Application.LoadLevel(levelToLoad);
        Time.timeScale = 1;
    }
}
