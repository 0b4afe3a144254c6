/*
 * Shows a button canvas while the player stands behind this object. On every physics step a ray is
 * cast up to 2 units along the object's back direction, and buttoncanv is enabled when the hit
 * object is tagged "Player". A miss hides the canvas.
 */
using UnityEngine;

public class raycastServer : MonoBehaviour {
 
     ///////////////////////////////////////////////
 
     // Raycast to the back Up to a distance of 2.0f
 
     ///////////////////////////////////////////////
 
     public GameObject buttoncanv;
     void Start () {
 
 
     }
 
     void FixedUpdate()
    {
         // TransformDirection turns local back into world space, so the ray follows the object's
         // rotation.
         Vector3 back = transform.TransformDirection(Vector3.back);
         Debug.DrawRay(transform.position, back, Color.red);
         RaycastHit hit;
 
         if (Physics.Raycast(transform.position, back, out hit,2f))  // Raycast back a distance of 2.0f
         {
             print(hit.transform.gameObject.tag);
 
             if (hit.transform.gameObject.tag == "Player")
             {
                 buttoncanv.SetActive(true);
                
             }
         }
         else
         {
            buttoncanv.SetActive(false);
         }
     }     
 
     
 
 }
