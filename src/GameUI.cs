/*
 * Drives the in-game HUD for a train ride. On start it caches labels and the on-screen buttons,
 * hides the buttons and leaves only the first of five train objects active. Each FixedUpdate it
 * shows buttons on touch and hides tagged ones after a quiet spell, prints the spline speed, and
 * handles Home and Escape. It also swaps the active train when a click has asked for it and
 * toggles rain under the current train. Clicks only set static flags for camera, rain, train
 * choice and change request. Score, distance and time live in their labels.
 */
using System;
using System.Collections.Generic;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceEngine.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameUI : BaseUI
{
	
		/// <summary>
		/// Idle counter for hiding buttons. Any click or touch resets it to 0, and it grows by
		/// deltaTime*10 per step while no finger is down. At a 0.02 s fixed step it adds 0.2 each
		/// time, so the limit of 40 is passed after about 200 steps, roughly four seconds.
		/// </summary>
		private float updateNum=0;
	
		/// <summary>
		/// Set in Start to the running instance and null until then.
		/// </summary>
		public static GameUI instance = null;
		private GameObject BLOOD_EFFECT = null;
		/// <summary>
		/// Child names looked up once in Start to fill btns, which keeps this order.
		/// </summary>
		private string[] btnNames = new string[]
		{
		    "fast",
		    "slow",
		    "front",
		    "back",
		    "up",
            "outside",
			 "runSound",
			 "mingdiSound",
		  "rain",
		  "car",
		"speed",
		"speedtext",
		"inside"
		                                                                                                                                                                          
		};
		private int selectCar;
			
			private void Start ()
			{
				
		        //设置单例
		        instance = this;
		
		        // Labels and trains are cached here before FixedUpdate first runs, because that
		        // method writes _speed.text and reads Game.chetou on every step.
		        ClearShowList();
		
		        Transform trans = transform;
		        _speed = trans.FindChild("speed").GetComponent<UILabel>();
		        _score = trans.FindChild("score").GetComponent<UILabel>();
		        _distance = trans.FindChild("distance").GetComponent<UILabel>();
		        _time = trans.FindChild("time").GetComponent<UILabel>();
		        _scoreTimes = trans.FindChild("scoreTimes").GetComponent<UISpriteAnimation>();
				initTrain ();
		        // Every entry starts hidden until a touch or the start click shows it.
		        if (btns == null)
		        {
		                    btns = new List<Transform>();
		                    foreach (string n in btnNames)
		                    {
		                            btns.Add(trans.FindChild(n));
		                    }
		        }
		
		        if (btns != null)
		        {
		            foreach (Transform b in btns)
		            {
		                    b.gameObject.SetActive(false);
		            }
		        }
		        // Default view has only the camera 0 flag set and rain off.
		        otherCameraFalse ();
		        isCamera0Show = true;
		        isRain = false;
			}

		
		/// <summary>
		/// All five cars are found while still active, since GameObject.Find skips inactive
		/// objects. Only after the static references are kept are cars 1 to 4 hidden, which leaves
		/// car 0 and its Huochetou child as Game.chetou.
		/// </summary>
		private void initTrain(){
			isCar0 = true;
			Game.chetou = GameObject.Find("Car0").transform.FindChild ("Huochetou");
			car0 = GameObject.Find ("Car0");
			car1 = GameObject.Find ("Car1");
			car2 = GameObject.Find ("Car2");
			car3 = GameObject.Find ("Car3");
			car4 = GameObject.Find ("Car4");
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			
		}
		

		public static bool isCamera0Show =false;
		public static bool isCamera1Show =false;
		public static bool isCamera2Show =false; 
		public static bool isCamera3Show =false;
		public static bool isCamera4Show =false;

		private bool playRunSound =false;


		private UILabel _speed;
		
				#region TRAIN
		
				public static GameObject car0 = null;
				public static GameObject car1 = null;
				public static GameObject car2 = null;
				public static GameObject car3 = null;
				public static GameObject car4 = null;
				

	
				private List<Transform> btns = null;
				#endregion
		
		void FixedUpdate ()
		{

			if(Input.GetMouseButtonDown(0))

				updateNum=0;


			// Any touch restarts the idle count and shows every entry in btns, tagged or not.
			if(Input.touchCount>0){
				
				
				updateNum=0;
				
				
				if (btns != null)
					
				{
					
					foreach (Transform t in btns)
						
					{
						
						t.gameObject.SetActive(true);
						
					}
					
				}
				
				
			}
			
			else if(Input.touchCount==0){
				
				
				updateNum+=Time.deltaTime*10;
				
				Debug.Log(updateNum);
				
				// Only entries tagged "button" are hidden, so untagged ones stay visible once
				// shown.
				if(btns != null&&updateNum>40)
					
				{
					
					foreach (Transform t in btns)
						
					{
						
						if(t.tag=="button")
							
						{
							
							t.gameObject.SetActive(false);
							
							
							
						}
						
					}
					
				}
				
			}
				// Shows the spline speed scaled by 100000 and truncated, so one fast or slow step
				// of 0.00003 moves the shown value by about 3.
				_speed.text = ((int)(SplineAnimatorCopy.speed*100000)).ToString();
		
				// Home toggles pause based on Global.m_gamePause. Pausing also shows an ad, while
				// resuming does not.
				if(Input.GetKeyDown(KeyCode.Home)) 
				{
					if(Global.m_gamePause) {
						Facade.Instance.SendNotification(Notifications.RESUME_GAME);
					}
					else  {
						Facade.Instance.SendNotification(Notifications.PAUSE_GAME);
						TaltetixFacade.Instance.ShowAd(AD_MODE.AM_INSERT,AD_POS.AP_STARTGAME);
					}
				}
				// Escape hands quitting over to the facade's OnQuit.
				if(Input.GetKeyDown(KeyCode.Escape)) TaltetixFacade.Instance.OnQuit();
		
		
				
				// Applies a train change requested by the car click. The chosen car is activated
				// before GameObject.Find looks it up, because Find does not return inactive
				// objects. The other cars are then hidden and the flag cleared, so this runs once
				// per request.
				if (changeCar) {	
			
						if(isCar0){
								car0.SetActive(true);
								Game.chetou = GameObject.Find ("Car0").transform.FindChild ("Huochetou");
								car1.SetActive (false);
								car2.SetActive (false);
								car3.SetActive (false);
								car4.SetActive (false);
						}else if(isCar1){
								car1.SetActive(true);
								Game.chetou = GameObject.Find ("Car1").transform.FindChild ("Huochetou");
								car0.SetActive (false);
								car2.SetActive (false);
								car3.SetActive (false);
								car4.SetActive (false);
						}else if(isCar2){
								car2.SetActive(true);
								Game.chetou = GameObject.Find ("Car2").transform.FindChild ("Huochetou");
								car0.SetActive (false);
								car1.SetActive (false);
								car3.SetActive (false);
								car4.SetActive (false);
						}else if(isCar3){
								car3.SetActive(true);
								Game.chetou = GameObject.Find ("Car3").transform.FindChild ("Huochetou");
								car0.SetActive (false);
								car1.SetActive (false);
								car2.SetActive (false);
								car4.SetActive (false);
						}else if(isCar4){
								car4.SetActive(true);
								Game.chetou = GameObject.Find ("Car4").transform.FindChild ("Huochetou");
								car0.SetActive (false);
								car1.SetActive (false);
								car2.SetActive (false);		
								car3.SetActive (false);
						}
							changeCar = false;
						}

				// Runs on every step, so RainBoxes follows Game.chetou after a car swap. A hidden
				// car's RainBoxes keeps whatever state it had when that car was hidden.
				if(isRain){
					Game.chetou.Find("RainBoxes").gameObject.SetActive(true);
				}else{
					Game.chetou.Find("RainBoxes").gameObject.SetActive(false);
				}
			}
		
			/// <summary>
			/// The train speed, tweened by this name in Reset and StartGame.
			/// </summary>
			public float speed
			{
			    get { return SplineAnimatorCopy.speed; }
			    set { SplineAnimatorCopy.speed = value; }
			}

			/// <summary>
			/// Passing false keeps time, score and distance and only restarts the 2 s speed tween
			/// to the z of Global.START_CAR_SPEED.
			/// </summary>
			public void Reset(bool resetAll = true)
			{
				if(resetAll){
					time = 0;
					score = 0;
					distance = 0;
				}
				Go.to(this, 2f, new GoTweenConfig()
			               .floatProp("speed", Global.START_CAR_SPEED.z));
			}
		
			/// <summary>
			/// 开始游戏时加速
			/// </summary>
			public void StartGame()
			{
				// Same 2 s tween as Reset, but time, score and distance are left untouched.
				Go.to(this, 2f, new GoTweenConfig()
			               .floatProp("speed", Global.START_CAR_SPEED.z));
			}
			
		
			#region Score
			private UISpriteAnimation _scoreTimes; 
			private UILabel _score;
			private UILabel _distance;
			private UILabel _time;

			/// <summary>
			/// The label text is the only store of the score. The getter parses it, so text that is
			/// not an integer makes int.Parse throw.
			/// </summary>
			public int score
			{
			    get { return int.Parse(_score.text); }
			    set
			    {
			        _score.text = value.ToString();
			    }
			}
			/// <summary>
			/// Maps a 1-based multiplier to the animation's 0-based frame: setting 3 stops on frame
			/// 2, and frame 2 reads back as 3.
			/// </summary>
			public int scoreTimes
			{
			    get { return _scoreTimes.currentFrame + 1; }
			    set { _scoreTimes.gotoAndStop(value - 1); }
			}
		
			public int distance
			{
			    get { return int.Parse(_distance.text); }
			    set { _distance.text = value.ToString(); }
			}
			/// <summary>
			/// Unlike score, time keeps its own int. The label is reformatted through TimeUtil only
			/// when the value changes.
			/// </summary>
			public int time
			{
			    get { return _timeNum; }
			    set
			    {
			        if (_timeNum == value) return;
			        _timeNum = value;
			        _time.text = TimeUtil.FormatMilliSecondsToString(_timeNum);
			    }
			}
			
			/// <summary>
			/// Returns the formatted label text, not the raw _timeNum.
			/// </summary>
			public string timeStr
			{
			    get { return _time.text; }
			}
			#endregion
		
			#region Life
			private Transform _life;
			private UISlider leftAcc;
			private UISlider rightAcc;
			private UISprite magnet;
			private UISprite god;
			private UIButton brake;
			private int _timeNum;
			private int _lifeNum;
			private float _speedNum;
			private float _lifeDeltaW;
			#endregion
		

			
			
				/// <summary>
				/// Finds the clicked widget from the collider that UICamera.lastHit reports and
				/// branches on its GameObject name. Names not listed do nothing. Camera cases clear
				/// all five flags first, so only one stays set.
				/// </summary>
				private void OnClick()
				{
					GameObject go = UICamera.lastHit.collider.gameObject;
							switch (go.name)
							{
									// Start click hides the name and start children, shows all
									// buttons, selects camera flag 3 and then shows an ad.
									case "start":
										Transform trans = transform;
										trans.FindChild("name").gameObject.SetActive(false);
										trans.FindChild("start").gameObject.SetActive(false);
											
											if (btns != null)
											{
												foreach (Transform t in btns)
												{
													t.gameObject.SetActive(true);
												}
											}
											otherCameraFalse();
											isCamera3Show = true;
		
											TaltetixFacade.Instance.ShowAd(AD_MODE.AM_NATIVE, AD_POS.AP_HOMEGAMERESULTWINDOW);
									break;
									case "front":
											otherCameraFalse();
											isCamera0Show = true;
									break;
									case "back":
											otherCameraFalse();
											isCamera1Show = true;
									break;
									case "up":
											otherCameraFalse();
											isCamera2Show = true;
									break;
									case "outside":
											otherCameraFalse();
											isCamera3Show = true;
										break;
										
									case "inside":
										otherCameraFalse();
										isCamera4Show = true;
										break;
										
									// Speed moves in steps of 0.00003. Fast adds only while the
									// speed is below 0.004, so it can end one step past it:
									// 0.00399 becomes 0.00402. Slow subtracts only while at least
									// one full step remains.
									case "fast":
										if (SplineAnimatorCopy.speed<0.004f)
										SplineAnimatorCopy.speed+=0.00003f;
										break;
										
									case "slow":
										if (SplineAnimatorCopy.speed>=0.00003f)
											SplineAnimatorCopy.speed-=0.00003f;
										break;
										
					               case "rain":
					                    isRain = !isRain;
					              
					                    break;
					            // Only advances the selection and raises changeCar. The objects
					            // themselves are swapped in the next FixedUpdate.
					            case "car":
					                    showTrainAsNum ();
										changeCar = true;
					                break;
							}
				}


				/// <summary>
				/// Cycles 0→1→2→3→4→0.
				/// </summary>
				private void showTrainAsNum(){
					// Each branch clears all five flags before setting the next one. If no flag is
					// set, nothing changes.
					if (isCar0) {
						otherTrainMiss();
						isCar1 = true;	
					} else if (isCar1) {
						otherTrainMiss();
						isCar2 = true;
					} else if (isCar2) {
						otherTrainMiss();
						isCar3 = true;
					} else if (isCar3) {
						otherTrainMiss();
						isCar4 = true;
					}else if (isCar4) {
						otherTrainMiss();
						isCar0 = true;
					}
				}
				

		public static bool isRain = false;
		
		/// <summary>
		/// Train selection flags, set to car 0 by initTrain. FixedUpdate checks them in order, so
		/// the lowest set number wins.
		/// </summary>
		public static bool isCar0 = false;
		public static bool isCar1 = false;
		public static bool isCar2 = false;
		public static bool isCar3 = false;
		public static bool isCar4 = false;

		/// <summary>
		/// Request raised by the car click, then consumed and cleared by FixedUpdate.
		/// </summary>
		public static bool changeCar = false;
		public static bool changeSky = false;
		
		private void otherTrainMiss(){
			isCar0 = false;
			isCar1 = false;
			isCar2 = false;
			isCar3 = false;
			isCar4 = false;
		}
		/// <summary>
		/// Clears all camera flags, and each caller sets the one it wants right after.
		/// </summary>
		private void otherCameraFalse(){
						isCamera0Show =false;
						isCamera1Show =false;
						isCamera2Show =false;
						isCamera3Show =false;
						isCamera4Show =false;
		}
}
