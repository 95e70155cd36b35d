/*
 * Picks the Gun of one of six named rifles by GunHanddle.gunnumber and turns a diagonal swipe in a
 * screen area into zoom steps, while drawing a rotated scope dial. A right-and-down swipe in
 * AreaTouch raises rotAngle and calls ZoomDelta(1); a left-and-up swipe lowers it and calls
 * ZoomDelta(-1). Each step also picks x2, x3 or x4 as the dial image by angle band. Start and
 * OnEnable turn the Gun off, and OnGUI turns it back on whenever no object named Camera exists and
 * the game is not paused, failed or complete.
 */
using UnityEngine;

public class zoomcontroller : MonoBehaviour {

	public Gun zoom;

	public Texture2D  xx;
	public Texture2D  x3;
	public Texture2D   x4;
	public Texture2D   x2;

	private int rotAngle;
	private Vector2 pivotPoint;
	public Rect AreaTouch;





	void Start () {

		if (GunHanddle.gunnumber==0) {

			// If gunnumber is outside 0 to 5, zoom keeps its Inspector value for the calls below.
			zoom=GameObject.Find("AssaultRifle04").GetComponent<Gun>();
		}

		if (GunHanddle.gunnumber==1) {

			zoom=GameObject.Find("AssaultRifle01").GetComponent<Gun>();

		}

		if (GunHanddle.gunnumber==2) {

			zoom=GameObject.Find("AssaultRifle06").GetComponent<Gun>();
		}

		if (GunHanddle.gunnumber==3) {

			zoom=GameObject.Find("AssaultRifle08").GetComponent<Gun>();
		}

		if (GunHanddle.gunnumber==4) {

			zoom=GameObject.Find("AssaultRifle09").GetComponent<Gun>();
		}

		if (GunHanddle.gunnumber==5) {

			zoom=GameObject.Find("AssaultRifle10").GetComponent<Gun>();
		}






		// The area is the right-hand part of the screen with a 4:3 shape: on 1920x1080 it starts
		// at x 1344, y 108 and is 384 by 288.
		AreaTouch = new Rect(Screen.width*0.7f, Screen.height*0.1f, Screen.width*0.2f, (Screen.width*0.2f)*3/4);
		zoom.enabled=false;
	}



	void OnEnable(){
		
	
		if (zoom) {
			
			zoom.enabled = false;

			}
		
	}


	void Update () {



		 for (int i = 0; i <Input.touchCount; ++i) {
            if(Input.touchCount>0)
            {
            	if (Input.GetTouch(i).phase == TouchPhase.Moved) {
            		if (Input.GetTouch(i).position.x >= AreaTouch.xMin) {
            			if (Input.GetTouch(i).position.x <= AreaTouch.xMax) {
            				// AreaTouch uses GUI coordinates with y pointing down, so the touch y
            				// is flipped against the screen height.
            				if (Screen.height - Input.GetTouch(i).position.y >= AreaTouch.yMin) {
            					if (Screen.height - Input.GetTouch(i).position.y <= AreaTouch.yMax) {
                                    if (Input.GetTouch(i).deltaPosition.x > 0) {
                                        if (Input.GetTouch(i).deltaPosition.y < 0) {
                                            // rotAngle moves in steps of 3 from 0: raising stops
                                            // at 21, for example 18 becomes 21, and lowering stops
                                            // at 0, for example 3 becomes 0.
                                            if (rotAngle < 21) {
                                                rotAngle += 3;
                                                // Bands: 3 and 6 show x2, 9 to 15 show x3, and 18
                                                // and 21 show x4.
                                                if (rotAngle < 8) {
                                                    xx = x2;
                                                    zoom.ZoomDelta(1);
                                                }
                                                else if (rotAngle >= 8 && rotAngle < 16) {
                                                    xx = x3;
                                                    zoom.ZoomDelta(1);
                                                }
                                                else if (rotAngle >= 16) {
                                                    xx = x4;
                                                    zoom.ZoomDelta(1);
                                                }
                                            }
                                        }
                                    }
                                    else if (Input.GetTouch(i).deltaPosition.x < 0) {
                                        if (Input.GetTouch(i).deltaPosition.y > 0) {
                                            if (rotAngle > 2) {
                                                rotAngle -= 3;
                                                // Since rotAngle is always a multiple of 3, these
                                                // bands give the same images as the raising branch:
                                                // 18 shows x4, 9 to 15 show x3, and 0 to 6 show x2.
                                                if (rotAngle > 16)
                                                {
                                                    xx = x4;
                                                    zoom.ZoomDelta(-1);
                                                }
                                                else if (rotAngle >= 8 && rotAngle <= 16)
                                                {
                                                    xx = x3;
                                                    zoom.ZoomDelta(-1);
                                                }
                                                else if (rotAngle < 8)
                                                {
                                                    xx = x2;
                                                    zoom.ZoomDelta(-1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } 
                    }
                }
			}
        }
	}

	void OnGUI() {
     if (GameObject.Find("Camera") == null) {
			
					
					if (!UserInterface.pauseBool && !UserInterface.levelFailBool && !UserInterface.levelCompBool) {

							if (Gun.Zooming) {

							pivotPoint = new Vector2(Screen.width / 2, Screen.height / 2);
                        	// The rotation changes GUI.matrix for the rest of this OnGUI call, so
                        	// the dial below is drawn turned by rotAngle around the screen centre.
                        	GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
								// Width and height both use Screen.width times 0.4, so the dial
								// stays square on any aspect ratio.
								GUI.DrawTexture(new Rect(Screen.width*0.44f, Screen.height*0.05f, Screen.width*0.40f, Screen.width*0.4f), xx);

							}

					      // This runs every GUI event while the conditions hold, so the Gun is
					      // switched back on even if another script turns it off.
					      zoom.enabled=true;
							
					 }





	    }

	}



}
