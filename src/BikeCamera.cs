/*
 * Drives a camera that chases a target bike each frame. On first use, Update caches the target's
 * BikeControl and copies its switch-view list and rider transform. While the bike has not crashed
 * and the game is not won, Update eases the field of view with speed and either trails behind the
 * bike (Switch 0) or moves to one of the switch views. Otherwise the camera stays where it is and
 * turns toward the rider. CameraSwitch and PoliceLightSwitch are public toggles that cycle Switch
 * and the police light state.
 */
using System.Collections.Generic;
using UnityEngine;

public class BikeCamera : MonoBehaviour
{
    //target
    public Transform target;

    public Transform BikerMan;

    //follow parameters
    public float smooth = .3f;
    public float distance = 5;
    public float height = 1;
    public float angle = 20f;
    public float playerHeight = 2;

    //collision
    public LayerMask lineOfSightMask = 0;

    //internal variables
    private Transform thisTransform;
    private float adjustedHeight;

    //camera switch
    public List<Transform> cameraSwitchView;

    /// <summary>
    /// Velocity state that SmoothDampAngle carries between frames; the pitch and yaw lines each
    /// depend on their own value persisting.
    /// </summary>
    private float yVelocity;
    private float xVelocity;
    private float zVelocity;
    [HideInInspector]
    public int Switch;

    private BikeControl bikeScript;
    private Camera thisCamera;
    public float followSpeed = 1;
    public float rotationSpeed = 1;

    //police lights
    private int PLValue;


    void Start()
    {
        thisCamera = GetComponent<Camera>();
        adjustedHeight = height;
        thisTransform = transform;
    }

    void Update()
    {
        if (!target)
            return;

        if (bikeScript == null)
        {
            // Looked up once and then reused, so the target is expected to carry a BikeControl.
            bikeScript = target.GetComponent<BikeControl>();
            cameraSwitchView = bikeScript.bikeSetting.cameraSwitchView;
            BikerMan = bikeScript.bikeSetting.bikerMan;
        }

        if (!bikeScript.crash && !bikeScript.waterCrash && !GameManager.instance.isWin)
        {
            // Target FOV is speed minus 60, clamped to 60..80: speed 130 gives 70, anything at 140
            // or above gives 80. A lerp factor of 0.1 each frame eases toward that target.
            thisCamera.fieldOfView = Mathf.Lerp(thisCamera.fieldOfView, Mathf.Clamp(Registry.vehicleSpeed - 60, 60, 80), .1f);

            // The eased FOV sets a high-speed level: 2 above 75, 1 above 70, otherwise 0.
            if (thisCamera.fieldOfView > 75)
            {
                Registry.vehicleHighSpeedParameter = 2;
            }
            else if (thisCamera.fieldOfView > 70)
            {
                Registry.vehicleHighSpeedParameter = 1;
            }
            else
            {
                Registry.vehicleHighSpeedParameter = 0;
            }
            //follow camera update
            if (Switch == 0)
            {
                float downhill = 0;

                // Maps Euler pitch from 0..360 to -180..180, so 350 becomes -10.
                float pitchAngle = target.eulerAngles.x > 180 ? target.eulerAngles.x - 360 : target.eulerAngles.x;

                if (Mathf.Abs(pitchAngle) > 10)
                {
                    downhill = Mathf.Sign(pitchAngle) * (Mathf.Clamp(Mathf.Abs(pitchAngle), 0, 40) / 40) * 0;
                }

                adjustedHeight = Mathf.Lerp(adjustedHeight, height + downhill, 0.05f);

                //damp angles
                float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, bikeScript.grounded ? target.eulerAngles.x + angle : angle, ref xVelocity, smooth * (bikeScript.grounded ? 1 : 3));
                float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
                float zAngle = Mathf.SmoothDampAngle(transform.eulerAngles.z, Mathf.Clamp(bikeScript.MotorRotation, 0, 50), ref zVelocity, Mathf.Pow(smooth / 2, 3));

                //set camera angle
                transform.eulerAngles = new Vector3(xAngle, yAngle, 0);

                //get view-offset
                Vector3 offsetVec = transform.rotation * -Vector3.forward;

                // The camera sits `distance` units behind its own facing direction, measured from
                // the target raised by adjustedHeight.
                transform.position = target.position + new Vector3(0, adjustedHeight, 0) + offsetVec * distance;

            }
            //custom camera update
            else
            {
                // Switch is 1-based here, so Switch 1 uses entry 0. Position snaps to the view,
                // while rotation eases at 5 times deltaTime.
                thisTransform.position = cameraSwitchView[Switch - 1].position;
                thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, cameraSwitchView[Switch - 1].rotation, Time.deltaTime * 5);
            }
        }
        else
        {

            thisTransform.rotation = Quaternion.LookRotation(BikerMan.position - thisTransform.position);

        }

    }

    public void PoliceLightSwitch()
    {
        if (!target.gameObject.GetComponent<PoliceLights>())
        {
            return;
        }
        // PLValue alternates between 1 (light on) and 0 (light off).
        PLValue++;
        if (PLValue > 1)
        {
            PLValue = 0;
        }

        if (PLValue == 1)
        {
            target.gameObject.GetComponent<PoliceLights>().activeLight = true;
        }

        if (PLValue == 0)
        {
            target.gameObject.GetComponent<PoliceLights>().activeLight = false;
        }
    }

    public void CameraSwitch()
    {
        // Cycles through 0..Count, where 0 is the follow view: with two views, 0, 1, 2, then back
        // to 0.
        Switch++;
        if (Switch > cameraSwitchView.Count)
        {
            Switch = 0;
        }
    }
}
