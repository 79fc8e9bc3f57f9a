using UnityEngine;

[ExecuteInEditMode]
public class CL_wordWrap : MonoBehaviour {

	public int lineLength = 10;
	public bool debugUpdate;

	public string text;

	private TextMesh myTextMesh;
	// Use this for initialization
	void Start () {
		myTextMesh = GetComponent<TextMesh>();
		updateWrappedString();
	}

	public void updateWrappedString(){
		myTextMesh.text = ResolveTextSize(text,lineLength);
		}

	/// <summary>
	/// Greedy wrap: a word joins the line while " " + word fits in lineLength; otherwise it starts
	/// a new line. The first line always starts with a space, which Substring drops. For example,
	/// "aa bb cc" at 5 gives "aa\nbb cc", because " aa bb" is 6 characters.
	/// </summary>
	private string ResolveTextSize(string input,int lineLength)
	{
				// Split string by char " "         
				string[] words = input.Split(" "[0]);
				
				// Prepare result
				string result = "";
				
				// Temp line string
				string line = "";
				
				// for each all words           
				foreach (string s in words)
				{
						// Append current word into line
						string temp = line + " " + s;
						
						// If line length is bigger than lineLength
						if (temp.Length > lineLength)
						{
								
								// Append current line into result
								result += line + "\n";
								// Remain word append into new line
								line = s;
						}
						// Append current word into line
						else
						{
								line = temp;
						}
				}
				
				// Append last line into result   
				result += line;
				
				// Remove first " " char
				return result.Substring(1, result.Length - 1);
		}
	
		// Update is called once per frame
		void Update () {
				
				if(debugUpdate)
				{
						updateWrappedString();
				}
		}
}
