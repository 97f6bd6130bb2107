/*
 * Shows a logo and a localized button that send the current level score to a web page. After a
 * one-second delay the button becomes visible. Update rescales both rectangles from the camera
 * height every frame, copies the font from Score_GUILabels and refreshes the caption from the
 * language XML. When clicked, it sets a flag on SubmitScore_PopUp and TDES-encrypts the score, the
 * level number and a key with SecurityGame. It builds a query URL from them and runs a coroutine
 * that drops full screen before opening that URL.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

	public class SubmitScoreBtn_Facebook : MonoBehaviour 
	{	
		//:::::::::::::: GENERAL :::::::::::::://
		public GUIStyle btnStyle;
		public Texture2D facebookLogo;
		
		//:::::::::::::: BTN FACEBOOK - POSITION & SIZE ::::::::::::::://
		private float fblogoLeft = 135.0f;
		private float fblogoTop = 407.0f;
		private float fblogoWidth = 50f;
		private float fblogoHeight = 50f;
		
		private float newfblogoLeft;
		private float newfblogoTop;
		private float newfblogoWidth;
		private float newfblogoHeight;
		
		private Rect fblogoRect;
		
		//:::::::::::::: BTN TEXT - POSITION & SIZE ::::::::::::::://
		private float btnLeft = 185.0f;
		private float btnTop = 410.0f;
		private float btnWidth = 150f;
		private float btnHeight = 45f;
		
		private float newbtnLeft;
		private float newbtnTop;
		private float newbtnWidth;
		private float newbtnHeight;
		
		private Rect btnRect;
		
		/// <summary>
		/// Stays false until WaitingToAppearBtnFacebook sets it one second after Start, so nothing
		/// is drawn before then.
		/// </summary>
		public bool showFacebookBtn;
		
		private Camera mainCamera;
		private float reasonScr;
		
		private Score_GUILabels score_GUILabels;
		
		private SubmitScore_PopUp submitScore_PopUp;
		private string scoreToSubmit;
		private string scoreToSubmit_enc;
		
		private string levelToSubmit;
		private string levelToSubmit_enc;
		
		private string csharpKey = "<CSHARP_CALL_VALIDATION_KEY>";
		private string csharpKey_enc;
	
		private string urlToSubmit;
		
		/// <summary>
		/// Windowed resolution switched to when the button is clicked while in full screen.
		/// </summary>
		private int stdResX = 800;
		private int stdResY = 600;
		public bool bIsFullScreen;	
		
		
		#region :::::::::::::::: INTERNATIONALIZATION :::::::::::::::
		private SelbevelLanguage currentLanguage;
		/// <summary>
		/// CheckLanguage sets this on the first call after a language is captured; from then on,
		/// only changes of the global language trigger reloads.
		/// </summary>
		private bool langLoaded;
		private XmlNode infoNode;
		/// <summary>
		/// The caption stays a single space until ActualiceData has read the XML node.
		/// </summary>
		private string btnFacebook = " ";
		private string xmlTree = "selbevel_language/info_lvl_scores/facebook/lang";
		#endregion
		
	
		void Start ()
		{
			mainCamera = Camera.mainCamera;
			
			score_GUILabels = gameObject.GetComponent(typeof(Score_GUILabels)) as Score_GUILabels;
			submitScore_PopUp = gameObject.GetComponent(typeof(SubmitScore_PopUp)) as SubmitScore_PopUp;
			
			btnStyle.wordWrap = true;
			btnStyle.clipping = TextClipping.Overflow;
			btnStyle.normal.textColor = Color.white;
			btnStyle.alignment = TextAnchor.UpperLeft;
			
			StartCoroutine(WaitingToAppearBtnFacebook());
			
			bIsFullScreen = Screen.fullScreen;
		}
		
		#region :::::::::::::::: UPDATE ::::::::::::::::
	
		void Update () 
		{					
			// Copied every frame, so the button follows any font change made in Score_GUILabels.
			btnStyle.font = score_GUILabels.btnStyle.font;
			
			// One height ratio scales both axes of both rectangles. At twice the base height, the
			// 50×50 logo at (135, 407) becomes 100×100 at (270, 814).
			reasonScr = mainCamera.pixelHeight/GUIBaseResolution.HEIGHT;
			
			UpdateOnScreenChanged();
			CheckLanguage();
		}
		
		void UpdateOnScreenChanged()
		{
			newfblogoLeft = fblogoLeft * reasonScr;
			newfblogoTop = fblogoTop * reasonScr;
			newfblogoWidth = fblogoWidth * reasonScr;
			newfblogoHeight = fblogoHeight * reasonScr;
			fblogoRect = new Rect(newfblogoLeft, newfblogoTop, newfblogoWidth, newfblogoHeight);
			
			newbtnLeft = btnLeft * reasonScr;
			newbtnTop = btnTop * reasonScr;
			newbtnWidth = btnWidth * reasonScr;
			newbtnHeight = btnHeight * reasonScr;
			btnRect = new Rect(newbtnLeft, newbtnTop, newbtnWidth, newbtnHeight);
		}
		#endregion
		
		#region ::::::::::::::::: GUI :::::::::::::::::
		void OnGUI()
		{
			// Nothing is drawn, including the logo, unless the Facebook plugin flag is on.
			if(!PluginController.FACEBOOK_PLUGIN_ACTIVATED)
				return;
			
			// The very low depth draws this GUI over other OnGUI calls with higher depth values.
			GUI.depth = -201;
		
			if(showFacebookBtn)
			{
				GUI.DrawTexture(fblogoRect, facebookLogo, ScaleMode.StretchToFill);
				
				if(GUI.Button(btnRect, btnFacebook, btnStyle))
				{
					submitScore_PopUp.facebookCancel_Counter = true;
					
					scoreToSubmit = Score_Table.LEVEL_SCORE[Score_Table.CURRENT_LEVEL].ToString();
					// CURRENT_LEVEL is used as a zero-based index into LEVEL_SCORE, so the
					// submitted level number is one higher. Index 0 is sent as "1".
					levelToSubmit = (Score_Table.CURRENT_LEVEL+1).ToString();
					
	
					
					// All three query values are encrypted with the same SecurityGame key before
					// going into the URL.
					csharpKey_enc = SecurityGame.TDES(csharpKey, SecurityGame.secretKeyTdes);
					
					scoreToSubmit_enc = SecurityGame.TDES(scoreToSubmit, SecurityGame.secretKeyTdes);
				
					levelToSubmit_enc = SecurityGame.TDES(levelToSubmit, SecurityGame.secretKeyTdes);
					
					urlToSubmit  = "http://www.scores.example/facebook/index.php?puntaje="
						+scoreToSubmit_enc+"&nivel="+levelToSubmit_enc+"&fromkokori="+csharpKey_enc;
					
					StartCoroutine(ApplyFacebookBtn(urlToSubmit));
				}
			}
		}
		
		IEnumerator WaitingToAppearBtnFacebook()
		{
			yield return new WaitForSeconds(1.0f);
			showFacebookBtn = true;
		}
		
		IEnumerator ApplyFacebookBtn(string url)
		{
			// Waits one frame before touching the screen mode, so the change happens outside the
			// OnGUI call that started this coroutine.
			yield return 1;
			
			if(Screen.fullScreen)
				Screen.SetResolution(stdResX, stdResY, false);
			
			// The half-second pause comes after any resolution change and before the URL is
			// opened.
			yield return new WaitForSeconds(0.5f);
		
			Application.OpenURL(url);
		}
		
		#endregion
		
		#region :::::::::::::: INTERNATIONALIZATION :::::::::::::::
		/// <summary>
		/// Works in steps across frames. The first call, while currentLanguage is NONE, copies the
		/// global language. The next call loads the caption and sets langLoaded. Later calls reload
		/// the caption only when SelbevelLanguages.currentLang differs from the stored value. If
		/// the global language is still NONE, the first step repeats.
		/// </summary>
		void CheckLanguage()
		{
			if(currentLanguage == SelbevelLanguage.NONE) // keeping language .............
			{
				currentLanguage = SelbevelLanguages.currentLang;
			}
			else if(currentLanguage != SelbevelLanguage.NONE && !langLoaded)
			{
				ActualiceData();
				langLoaded = true; 
			}
			
			if(langLoaded && currentLanguage != SelbevelLanguages.currentLang)
			{
				ActualiceData();
				currentLanguage = SelbevelLanguages.currentLang; 
			}
		}
		
		void ActualiceData()
		{
			// Reads the caption from the current language document at the path in xmlTree.
			infoNode = SelbevelLanguages.lang_current.SelectSingleNode(xmlTree);
			btnFacebook = infoNode.InnerText;
		}
		
		#endregion
		
	}
