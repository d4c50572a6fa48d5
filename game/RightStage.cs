using UnityEngine;

/// <summary>
/// Each tap advances the stage selection by one, from 0 up to 4. It shows that stage's object and
/// text and saves its index as "Stage".
/// </summary>
public class RightStage : TouchClass
{
	public Camera MainCamera;//overlay camera
	public AudioClip ButtonClick;//button click
	public AudioClip ButtonClickEnd;//Buttonclick end
	public StagesList StagesListClass;//stages list
	public GameObject Pop_UP;//pop UP
	public GUIText Stageinfo; //this gui information for stage
	int StageIndex; //just use for stages changing 
	int Lang;//language int 
	int MaxStageArray = 5;//max stage in array 
	//---------------->
	void Start () // just start game 
	{
		// Resets the saved stage on scene start so it matches StageArray[0], which is the one
		// shown before any tap.
		PreviewLabs.PlayerPrefs.SetInt("Stage",0); // spatual carr 
		// Language is read once here, so a change made while this scene is open is not seen until
		// it reloads.
		Lang = PreviewLabs.PlayerPrefs.GetInt ("Lang");//laguage bar

		//rtl header -=> proper ارابية 
		if(Lang == 1)//that mean active language is arabic 
		{
			//Stage Information
			Stageinfo.text =RTLService.RTL.GetText("صحراء مترامية الأطراف", RTLService.RTL.NumberFormat.None, false, 0);
		}else //this english 
		{
			Stageinfo.text ="Sprawling desert";//no problem for english 
		}
	}
	
	//this wrok android and window 
	public override void OnTouchBeganTouch()
	{
		touch2Watch = currTouch;
	}
	//for andoird 
	public override void OnTouchEnded()
	{
		// Acts only when the touch that ends is the one that began on this object.
		if (currTouch == touch2Watch)	
		{
			CarAndCarInfo(Lang);//this used for car and carinfo
			Pop_UP.SetActive (false);//set this false becuse when you start the game the mean menu is off not panel 
		}
	}

	void CarAndCarInfo (int Lang)
	{
		//for Arabic team 
		if (Lang == 1) 
		{
			// The saved stage is the one now shown, and the tap moves to the next. E.g. saved 2
			// gives StageIndex = 3, which hides StageArray[2], shows StageArray[3] and saves 3.
			StageIndex = PreviewLabs.PlayerPrefs.GetInt("Stage");
			if (StageIndex <= MaxStageArray) //for security 
			{
				StagesListClass.StageArray[0].SetActive(false); // the default stage is hidden once you click
				StageIndex++;//index 
				switch (StageIndex)
				{
				case 1:
					StagesListClass.StageArray[1].SetActive(true); // if click the sandune medium postion is active 
					Stageinfo.text =RTLService.RTL.GetText("طعوس متوسطة  ", RTLService.RTL.NumberFormat.None, false, 0);//as humnan read not machin use gui or ui text
					
					PreviewLabs.PlayerPrefs.SetInt("Stage",1); // stage main int to play 
					// Flush writes the new index to storage right away, so it survives the app
					// closing.
					PreviewLabs.PlayerPrefs.Flush ();//save sfs or xml 
					AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);//sound 
					break;

				case 2:
					StagesListClass.StageArray[1].SetActive(false); // sand dune medium no to unactive 
					
					StagesListClass.StageArray[2].SetActive(true);// sanduen hard the new poistion is true 
					Stageinfo.text =RTLService.RTL.GetText("نفود طويلة وصعبة , تحتاج 45000 ميدالية", RTLService.RTL.NumberFormat.None, false, 0);
					
					PreviewLabs.PlayerPrefs.SetInt("Stage",2);//main int same as switecut 
					PreviewLabs.PlayerPrefs.Flush ();
					AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;

				case 3:
					StagesListClass.StageArray[2].SetActive(false); // hard time
					
					StagesListClass.StageArray[3].SetActive(true); // darkness true 
					Stageinfo.text = RTLService.RTL.GetText("الصحراء المظلمة", RTLService.RTL.NumberFormat.None, false, 0);
					
					PreviewLabs.PlayerPrefs.SetInt("Stage",3);
					PreviewLabs.PlayerPrefs.Flush ();
					AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;

				case 4:
					StagesListClass.StageArray[3].SetActive(false);// darkness is false
					
					StagesListClass.StageArray[4].SetActive(true); //  active rain 
					Stageinfo.text =RTLService.RTL.GetText("أمطار :) 20000 ميدالية", RTLService.RTL.NumberFormat.None, false, 0);
					
					PreviewLabs.PlayerPrefs.SetInt("Stage",4);
					PreviewLabs.PlayerPrefs.Flush ();
					AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
					break;
				// Reached when the saved stage is 4 (StageIndex = 5). Nothing is saved, so it stays at
				// 4 and every later tap plays only the end sound.
				default:// the default if they click more than 5 times for security  will play other sound for end stage
					AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
					break;
				}
			}
		} 
		else
		{
			//if not arabic : no problem 
				StageIndex = PreviewLabs.PlayerPrefs.GetInt("Stage");
				if (StageIndex <= MaxStageArray) 
				{
					StagesListClass.StageArray[0].SetActive(false);
					StageIndex++;
					// Mirrors the Arabic branch, so case numbers, array indexes and saved values
					// must stay the same in both.
					switch (StageIndex)
					{
					case 1:
						StagesListClass.StageArray[1].SetActive(true);
						Stageinfo.text ="Easy Sand dune";
						
						PreviewLabs.PlayerPrefs.SetInt("Stage",1);
						PreviewLabs.PlayerPrefs.Flush ();
						AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
						break;

					case 2:
						StagesListClass.StageArray[1].SetActive(false);
						
						StagesListClass.StageArray[2].SetActive(true);
						Stageinfo.text ="high sand dune try to climbing you need 45000 medals";
						
						PreviewLabs.PlayerPrefs.SetInt("Stage",2);
						PreviewLabs.PlayerPrefs.Flush ();
						AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
						break;

					case 3:
						StagesListClass.StageArray[2].SetActive(false);
						
						StagesListClass.StageArray[3].SetActive(true);
						Stageinfo.text = "Darkness desert";
						
						PreviewLabs.PlayerPrefs.SetInt("Stage",3);
						PreviewLabs.PlayerPrefs.Flush ();
						AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
						break;

					case 4:
						StagesListClass.StageArray[3].SetActive(false);
						
						StagesListClass.StageArray[4].SetActive(true);
						Stageinfo.text ="Rain desert 20,000 medals";
						
						PreviewLabs.PlayerPrefs.SetInt("Stage",4);
						PreviewLabs.PlayerPrefs.Flush ();
						AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
						break;
					default:
						AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
						break;
					}
				}
		}

	}
}
