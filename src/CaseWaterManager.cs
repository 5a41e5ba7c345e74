/*
 * Drives the visible water of one case. The water plane's local height moves between a low and a
 * high bound in proportion to a quantity, and a quality plane is tinted between two colours by
 * quality. A WaterCase owner feeds its flow, measured against TotalMaxFlowSupported. A HumidZone
 * owner, which registers itself as MyZH, feeds its stock, measured against
 * TotalMaxWaterQuantityStocked. Moves are tweened with iTween or applied at once. A separate mesh
 * path copies the vertices into handle objects; InitMesh must run before SetVertexs, SetVertexs2
 * or UpdateMeshVertex.
 */
using UnityEngine;

public class CaseWaterManager : MonoBehaviour
{
	//List of useful informations
	public float MaxLevel=-0.01f;
	/// <summary>
	/// These are local-y bounds for the plane. Mathf.Lerp clamps its fraction to 0..1, so any
	/// overflow settles at MaxLevel. With these defaults, half flow gives -0.175.
	/// </summary>
	public float MinLevel=-0.34f;
	
	//Styles
	public GameObject WaterPlaneParent;
	/// <summary>
	/// Found lazily as the child carrying FlowController. WaterPlaneParent, the child with
	/// WaterPlaneSelector, is moved instead whenever it exists.
	/// </summary>
	public GameObject WaterPlane;
    /// <summary>
    /// When IsTween is false, heights snap immediately. MyTime is the tween duration in seconds.
    /// </summary>
    public bool IsTween=true;
    public float MyTime=1f;

	/// <summary>
	/// Quality 0 maps to PolluedColor and 100 to PureColor, using CurrentQuality/100 as the Lerp
	/// fraction, clamped to 0..1.
	/// </summary>
	private Color PolluedColor = new Color(0/255f, 0/255f, 0/255f, 1f);
    private Color PureColor = new Color(20/255f, 20/255f, 20/255f, 1f);

	/// <summary>
	/// The last colour a fade was started towards. It is compared against so that the same fade is
	/// not restarted.
	/// </summary>
	public Color TargetColor = new Color(0f, 0f, 0f, 0f);

	//in case of waterway, need background to determine quality
	public WaterCase MyWaterCase;
	//in case of humidzone, need background availability
	public HumidZone MyZH;

	Mesh mesh;
	/// <summary>
	/// verts is the working copy of the mesh vertices, and handleList holds one empty GameObject
	/// per vertex. Both are filled by InitMesh.
	/// </summary>
	public Vector3[] verts;
    public Vector3 vertPos;
    public GameObject[] handleList;

    //Animation
    public iTween.EaseType myease;
    /// <summary>
    /// These are the last heights requested through SetVertexs and SetVertexs2. Repeating the same
    /// values returns before any tween.
    /// </summary>
    public float BackTarget;
    public float ForwardTarget;

    //Quality management
    public FlowController FlowControllerScript;
    public LimitManager LimitManagerScript;

    public GameObject QualityPlan;

    /// <summary>
    /// Set when a one-second quality fade starts and cleared by the CanFadeQuality callback. While
    /// it is false, a material colour that differs from the target triggers a new fade.
    /// </summary>
    public bool isQualityTweening;

    void Awake(){
    	// Only a water case that isn't the first fetches its quality plane and snaps to its
    	// current flow here.
    	if (MyWaterCase!=null && !MyWaterCase.first){
    		if(QualityPlan==null){
    			QualityPlan=GetComponentInChildren<QualityPlanPicker>().gameObject;
	            UpdateWaterLevel(MyWaterCase.CurrentFlow);
    		}
        }
    }
	//-------------------------------------Appel Externe-----------------------------------------------------
	// Update is called once per frame
	void Update(){
        // Fetched once. A present LimitManager replaces MinLevel and MaxLevel as the height range.
        if (FlowControllerScript == null){
            FlowControllerScript = GetComponentInChildren<FlowController>();
            LimitManagerScript = GetComponentInChildren<LimitManager>();
        }
        // This runs only while a water case has no quality plane yet.
        if (MyWaterCase!=null && QualityPlan==null){
            
			QualityPlan=GetComponentInChildren<QualityPlanPicker>().gameObject;
            // White can never lie between the two dark opaque colours, so this makes sure the
            // first computed colour differs and a fade always starts.
            TargetColor= new Color(1f,1f,1f,1f);
            //Quality Script
            if(QualityPlan!=null){

                	Color newcolor = Color.Lerp(PolluedColor, PureColor, MyWaterCase.CurrentQuality/100f);
                	if (newcolor!=TargetColor){
                		TargetColor=newcolor;

                		iTween.StopByName(QualityPlan, "QualityFade");
                		// The 0.001 second duration applies the starting colour almost at once.
                		iTween.ColorTo(QualityPlan, iTween.Hash("name", "QualityFade", "color", TargetColor, "time", 0.001f,
                                            "oncomplete", "CanFadeQuality",
                            "oncompletetarget", gameObject));
                	}
                }
        }
	}
	//Water is changing
	public void UpdateWaterLevel(float f){
		// Humid zones take the first branch. Otherwise the plane path runs, and with no owner set
		// at all, the target height stays 0.
		float targetHeight=0f;
		//if no water plane change get current waterplane
		if (WaterPlane==null){
			WaterPlane = GetComponentInChildren<FlowController>().gameObject;
			if(GetComponentInChildren<WaterPlaneSelector>()!=null){
				WaterPlaneParent = GetComponentInChildren<WaterPlaneSelector>().gameObject;
			}
		}
		//Humid zone need to be connected
		if (MyZH!=null){
			// A disconnected zone returns early, so both its level and its colour stay where they
			// were.
			if (!MyZH.connected){
				return;
			}
			// A stock of 30 out of 60 gives a fraction of 0.5, placing the plane midway. A
			// capacity of 0 with a positive stock clamps to MaxLevel. With both at 0 the result is
			// NaN, which is replaced below.
			targetHeight = Mathf.Lerp(MinLevel, MaxLevel, f/MyZH.TotalMaxWaterQuantityStocked);
				if (float.IsNaN(targetHeight)){
						targetHeight = MaxLevel;
					}
					//We actualise only wath should be

					if (WaterPlaneParent!=null){
						// When the plane is already at the target, no tween is started. Otherwise
						// any running moveWater tween is stopped first so that two moves don't
						// compete.
						if (targetHeight!=WaterPlaneParent.transform.localPosition.y){
							if(gameObject!=null){
                            	iTween.StopByName(WaterPlaneParent, "moveWater");
                            }
						    if (IsTween){
                                iTween.MoveTo(WaterPlaneParent, iTween.Hash("name", "moveWater", "y", targetHeight, "islocal", true, "time", MyTime, "easetype", myease));
                            } else{
                                WaterPlaneParent.transform.localPosition= new Vector3(WaterPlaneParent.transform.localPosition.x, targetHeight, WaterPlaneParent.transform.localPosition.z);
                            }
                        }
					} else {
                        if (targetHeight!=WaterPlane.transform.localPosition.y){
                            if(gameObject!=null){
                                iTween.StopByName(WaterPlane, "moveWater");
                            }
                            if (IsTween){
                                iTween.MoveTo(WaterPlane, iTween.Hash("name", "moveWater", "y", targetHeight, "islocal", true, "time", MyTime, "easetype", myease));
                            } else{
                                WaterPlane.transform.localPosition= new Vector3(WaterPlane.transform.localPosition.x, targetHeight, WaterPlane.transform.localPosition.z);
                            }
                        }
                    }
		} else if (WaterPlane!=null){
			if (MyWaterCase!=null){
					// A flow of 30 against a supported maximum of 120 gives 0.25. With the default
					// bounds that is -0.34 + 0.25 × 0.33 = -0.2575.
					float percentFlow = f/MyWaterCase.LineManagerScript.TotalManagerScript.TotalMaxFlowSupported;
					targetHeight=	Mathf.Lerp(MinLevel, MaxLevel, percentFlow);
                    if (LimitManagerScript!=null){
                        targetHeight= Mathf.Lerp(LimitManagerScript.MinHeight, LimitManagerScript.MaxHeight, percentFlow);
                    }
			}
			// Mathf.Lerp passes a NaN fraction through, which happens when flow and maximum are
			// both 0. This pins the plane to MaxLevel instead.
			if (float.IsNaN(targetHeight)){
				targetHeight = MaxLevel;
			}

			// The parent has priority over the plane here too, with the same skip-if-already-there
			// rule.
			if (WaterPlaneParent==null){
				if (targetHeight!=WaterPlane.transform.localPosition.y){
					if(gameObject!=null){
                            iTween.StopByName(WaterPlane, "moveWater");
                    }
				    if (IsTween){
                        iTween.MoveTo(WaterPlane, iTween.Hash("name", "moveWater", "y", targetHeight, "islocal", true, "time", MyTime, "easetype", myease));
                    }else{
                        WaterPlane.transform.localPosition= new Vector3(WaterPlane.transform.localPosition.x, targetHeight, WaterPlane.transform.localPosition.z);
                    }
                }
			} else {
				if (targetHeight!=WaterPlaneParent.transform.localPosition.y){
					if(gameObject!=null){
                            iTween.StopByName(WaterPlaneParent, "moveWater");
                    }
                    if (IsTween){
                        iTween.MoveTo(WaterPlaneParent, iTween.Hash("name", "moveWater", "y", targetHeight, "islocal", true, "time", MyTime, "easetype", myease));
                    }else{
					   WaterPlaneParent.transform.localPosition= new Vector3(WaterPlaneParent.transform.localPosition.x, targetHeight, WaterPlaneParent.transform.localPosition.z);
                    }
                }
			}
			//Quality Script
			if(QualityPlan!=null){
				Color newcolor = Color.Lerp(PolluedColor, PureColor, MyWaterCase.CurrentQuality/100f);
				// A fade restarts when the target changed. It also restarts when no fade is
				// running but the material has drifted from the new colour.
				if (newcolor!=TargetColor || (!isQualityTweening && QualityPlan.renderer.material.color!=newcolor)){
                    isQualityTweening=true;
					TargetColor=newcolor;

					iTween.StopByName(QualityPlan, "QualityFade");
					iTween.ColorTo(QualityPlan, iTween.Hash("name", "QualityFade", "color", TargetColor, "time", 1f, "oncomplete", "CanFadeQuality",
                            "oncompletetarget", gameObject
                            ));
				}
			}
		}
	}

    /// <summary>
    /// Computes the same height as UpdateWaterLevel but always snaps and ignores the connection
    /// state. Without a water case, it reads MyZH, so one of the two owners must be set.
    /// </summary>
    public void InstantUpdateWaterLevel(float f){
        float targetHeight=0f;
		//if no water plane change get current waterplane
		if (WaterPlane==null){
			WaterPlane = GetComponentInChildren<FlowController>().gameObject;
			if(GetComponentInChildren<WaterPlaneSelector>()!=null){
				WaterPlaneParent = GetComponentInChildren<WaterPlaneSelector>().gameObject;
			}
		}
		
		if (WaterPlane!=null){
			if (MyWaterCase!=null){
					float percentFlow = f/MyWaterCase.LineManagerScript.TotalManagerScript.TotalMaxFlowSupported;
					targetHeight=	Mathf.Lerp(MinLevel, MaxLevel, percentFlow);
                    if (LimitManagerScript!=null){
                        targetHeight= Mathf.Lerp(LimitManagerScript.MinHeight, LimitManagerScript.MaxHeight, percentFlow);
                    }
			} else {
					targetHeight= Mathf.Lerp(MinLevel, MaxLevel, f/MyZH.TotalMaxWaterQuantityStocked);
			}
			
				// The parent takes priority over the plane, as in UpdateWaterLevel.
				GameObject plane = WaterPlaneParent!=null ? WaterPlaneParent : WaterPlane;
				if (targetHeight!=plane.transform.localPosition.y){
					plane.transform.localPosition= new Vector3(plane.transform.localPosition.x, targetHeight, plane.transform.localPosition.z);
				}
		}
			
		//Quality Script
		if(QualityPlan!=null){
			Color newcolor = Color.Lerp(PolluedColor, PureColor, MyWaterCase.CurrentQuality/100f);
			// The running fade is stopped and the colour is written directly. isQualityTweening is
			// cleared so that later calls see no fade in progress.
			if (newcolor!=TargetColor){
				TargetColor=newcolor;

				iTween.StopByName(QualityPlan, "QualityFade");
                	QualityPlan.renderer.material.color=TargetColor;
                    isQualityTweening=false;
			}
		}
    }

    /// <summary>
    /// iTween calls this by name through the oncomplete hooks above, so renaming it stops those
    /// hooks from finding it.
    /// </summary>
    public void CanFadeQuality(){
        isQualityTweening=false;
    }

	//Mesh Operation----------------------------------------------------------------------
	public void ResetMesh(){
		mesh.Clear();
	}
		
	/// <summary>
	/// Heights are offsets from handle 0's world y. Handles 1 and 3 carry the back edge, and 4 and
	/// 5 the forward edge. Only handle 1's tween calls UpdateMeshVertex on each update. The iTween
	/// speed value sets a rate rather than a duration, so larger moves take longer.
	/// </summary>
	public void SetVertexs(float BackHeight, float ForwardHeight){
        if (BackTarget!=BackHeight || ForwardTarget!=ForwardHeight){
            BackTarget=BackHeight;
            ForwardTarget=ForwardHeight;

    		if (mesh != null){
                // Tweens restart only when either edge is away from its target. Nothing happens at
                // all before InitMesh, because mesh is null then.
                if (handleList[1].transform.position.y!=BackHeight+ handleList[0].transform.position.y
                    || handleList[4].transform.position.y!=ForwardHeight+ handleList[0].transform.position.y){
                    iTween.StopByName(handleList[1], "MoveBack");
                    iTween.StopByName(handleList[3], "MoveBack");
                    iTween.StopByName(handleList[4], "MoveForward");
                    iTween.StopByName(handleList[5], "MoveForward");
                    iTween.MoveTo(handleList[1],iTween.Hash("name", "MoveBack", "y", BackHeight + handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease,
    					"onupdate", "UpdateMeshVertex", "onupdatetarget", gameObject));
                    iTween.MoveTo(handleList[3],iTween.Hash("name", "MoveBack", "y", BackHeight + handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease));
    				iTween.MoveTo(handleList[4],iTween.Hash("name", "MoveForward", "y", ForwardHeight+ handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease));
    				iTween.MoveTo(handleList[5],iTween.Hash("name", "MoveForward", "y", ForwardHeight+ handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease));
            	}
            }
    	}
	}
	/// <summary>
	/// Moves only the forward edge. Here handle 4's tween pushes the updates into the mesh.
	/// </summary>
	public void SetVertexs2(float ForwardHeight){
        if (ForwardTarget!=ForwardHeight){
            ForwardTarget=ForwardHeight;
 
            if (mesh != null){
                if (handleList[4].transform.position.y!=ForwardHeight+ handleList[0].transform.position.y){
                    iTween.StopByName(handleList[4], "MoveForward");
                    iTween.StopByName(handleList[5], "MoveForward");
                    iTween.MoveTo(handleList[4],iTween.Hash("name", "MoveForward", "y", ForwardHeight+ handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease,
                        "onupdate", "UpdateMeshVertex", "onupdatetarget", gameObject));
                    iTween.MoveTo(handleList[5],iTween.Hash("name", "MoveForward", "y", ForwardHeight+ handleList[0].transform.position.y, "speed", 0.01f, "easetype", myease));
                }
            }
        }
	}
	
	public void InitMesh(){
		// MeshFilter.mesh gives this renderer its own mesh instance, so the edits don't change the
		// shared asset.
		mesh = WaterPlane.GetComponent<MeshFilter>().mesh;
        verts = mesh.vertices;
        handleList = new GameObject[verts.Length];
        for (int i = 0; i < verts.Length; i++)
        {
            GameObject handle = new GameObject("handle" + i);
            handleList[i] = handle;
            // Each handle starts at its vertex coordinate and is parented to the plane, so it
            // moves along with the plane.
            handle.transform.position = verts[i];
            handle.transform.parent = WaterPlane.transform;
        }
	}

    /// <summary>
    /// Only vertices 1, 3, 4 and 5 follow their handles, and the others stay fixed. This needs at
    /// least six vertices. Bounds and normals are recalculated so that culling and lighting match
    /// the new shape.
    /// </summary>
    public void UpdateMeshVertex(){
        Debug.Log("Updating "+handleList[1].transform.position.y+" "+handleList[3].transform.position.y);
        verts[1]= handleList[1].transform.position;
        verts[3]= handleList[3].transform.position;
        verts[5]= handleList[5].transform.position;
        verts[4]= handleList[4].transform.position;
        mesh.vertices = verts;
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
    }
}
