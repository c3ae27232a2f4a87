/*
 * Base vehicle driven by a Rigidbody and wheel colliders. Move turns a UserInput into ramped
 * throttle and steering, then into per-wheel motor torque, steer angle and yaw torque. FixedUpdate
 * keeps each wheel mesh on the ground and spinning from the collider's rpm. Trigger contacts and
 * non-Road collisions are re-raised as events. Subclasses extend Start and FixedUpdate and
 * override StopEngineSound, which OnDestroy calls.
 */
using UnityEngine;

public class Motorcicle : MonoBehaviour
{
////////////////////////////////////////////////////////////events
	public delegate void CarCollided(GameObject collidingObject);
	public event CarCollided onCarCollided;

	public delegate void CarCollisionStay(GameObject collidingObject);
	public event CarCollisionStay onCarCollisionStay;

	public delegate void CarCollisionExit(GameObject collidingObject);
	public event CarCollisionExit onCarCollisionExit;
//////////////////////////////////////////////////////////////

	public Wheel[] wheels;													// array of the wheels
	/// <summary>
	/// Set only in Move as velocity magnitude times 3. It is compared with maxSpeed and read by
	/// subclasses for engine sound.
	/// </summary>
	protected float curentSpeed;

	public Transform  centerOfMass;

///////////////////////////////////////////////engine motor
	public float eginePower = 80;
	public float accelerationSpeed = 0.05f;
	public float maxSpeed = 30;
	public float steerSpeed = 0.1f;
	/// <summary>
	/// Both acceleration and steer stay within -1..1. Negative acceleration drives in reverse.
	/// </summary>
	private float acceleration;
	private float steer;
	public float maxSteerAngle = 17;
	public float sidePower=2;
	private float carAngle;
//////////////////////////////////////////////end of motor




	//events
	private void TriggerCarCollidedEvent (GameObject collidingObject){
		if(onCarCollided != null){
			onCarCollided(collidingObject);
		}
	}
	private void TriggerCarCollisionStayEvent (GameObject collidingObject){
		if(onCarCollisionStay != null){
			onCarCollisionStay(collidingObject);
		}
	}
	private void TriggerCarCollisionExitEvent (GameObject collidingObject){
		if(onCarCollisionExit != null){
			onCarCollisionExit(collidingObject);
		}
	}

	public virtual void Start (){
		// centerOfMass must be assigned; its local position becomes the rigidbody's centre of
		// mass.
		rigidbody.centerOfMass = centerOfMass.localPosition;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		rigidbody.angularDrag = 1f;
	}


	public virtual void FixedUpdate (){

		for(int i = 0; i<wheels.Length; i++)
		{
			// Rotation accumulates the degrees turned each step, so the mesh spin keeps its angle
			// between steps.
			wheels[i].rotation += UpdateWheel(wheels[i].collider, wheels[i].graphics, wheels[i].rotation);
		}
	}


	public virtual void StopEngineSound(){
	}


	private float UpdateWheel(WheelCollider wheelCollider, Transform wheelGraphics, float rotationVal)
	{
		//we put the wheels in the right position
		RaycastHit hit = new RaycastHit();
		Vector3 origin = wheelCollider.transform.TransformPoint(wheelCollider.center);
		// The ray length is suspension travel plus radius. A hit seats the mesh one radius above
		// the ground; otherwise the mesh hangs at full extension.
		if (Physics.Raycast(origin, -wheelCollider.transform.up, out hit, wheelCollider.suspensionDistance + wheelCollider.radius))
		{
			wheelGraphics.transform.position = hit.point + wheelCollider.transform.up * wheelCollider.radius;
		}

		else
		{
			wheelGraphics.transform.position = origin - wheelCollider.transform.up * wheelCollider.suspensionDistance;
		}
		
//HERE I UPDATE WHEEL RADIUS - rotation 6x faster !!!!!!!!!!!!!!!!!!!! (6*fast)
		wheelGraphics.transform.rotation = wheelCollider.transform.rotation * Quaternion.Euler(rotationVal, wheelCollider.steerAngle, 0);

		// rpm times 6 is degrees per second (360/60). For example, 100 rpm over a 0.02 s step
		// turns 12 degrees.
		return wheelCollider.rpm * 6 * Time.deltaTime;
	}


	public void Move(UserInput input){
		carAngle = Vector3.Angle(transform.parent.up,transform.forward);			//kolko otskacam od roadova

		#region pressing input
		if (input.up){
			acceleration+=accelerationSpeed;										//gas
			if(acceleration>1){
				acceleration=1;
			}
		}else if(input.down){
			// Braking while still going forward removes three steps in one call. With
			// accelerationSpeed 0.05, a value of 0.5 drops to 0.35.
			if(acceleration>0){
				acceleration-=2*accelerationSpeed;									//kocnica
			}                                                                		
			acceleration-=accelerationSpeed;										//vozenje unazad
			if(acceleration<-1){													//idealno bi bilo 0.5, ali usere to zbunuje i ne znaju da je to rear axle
				acceleration=-1;
			}
		}else {
			acceleration=0;															//behcenje napred-nazad
		}
		if (input.right){
			steer+=steerSpeed;														//desno-levo
			if(steer>1){
				steer=1;
			}
			// Yaw torque is added only while carAngle is below 15; the raised angular drag damps
			// the turn.
			if(carAngle<15){
				rigidbody.angularDrag = 10f;
				rigidbody.AddRelativeTorque(new Vector3(0,1,0) *sidePower*steer);
			}
		}else if(input.left){
			steer-=steerSpeed;
			if(steer<-1){
				steer=-1;
			}
			if(carAngle<15){
				rigidbody.angularDrag = 10f;
				rigidbody.AddRelativeTorque(new Vector3(0,1,0) *sidePower*steer);
			}
		}else{
			// Without steering input, steer eases toward 0 by steerSpeed per call and snaps to 0
			// once it is within one step.
			if (steer > steerSpeed){
				steer-=steerSpeed;
			}else if(steer < -steerSpeed){
				steer+=steerSpeed;
			}else{
				steer=0;
			}
			if(carAngle<5){												//ispravljanje samo ako ste blizu normale na ..true up,
				rigidbody.angularDrag = 10f;
			}else{
				rigidbody.angularDrag = 1f;
			}
		}
		#endregion
		
		curentSpeed=rigidbody.velocity.magnitude*3;

		//we call the functions that apply forces and torque to the wheelCollider !!!!!!!!!!!!!!!!!!!!
		for(int i = 0; i<wheels.Length; i++){
			if(wheels[i].hasTraction){
				// Forward torque is cut at maxSpeed; reverse or zero throttle is cut at half of
				// it, which is 15 with the default 30.
				if(acceleration>0){
					if(curentSpeed<maxSpeed)
					{
						wheels[i].collider.motorTorque = eginePower*acceleration;
					}else{
						wheels[i].collider.motorTorque =0;
					}
				}else{
					if(curentSpeed<maxSpeed/2)
					{
						wheels[i].collider.motorTorque = eginePower*acceleration;
					}else{
						wheels[i].collider.motorTorque =0;
					}
				}
			}
			if(!wheels[i].isFixed){																//ne skrecu samo stoperski
				wheels[i].collider.steerAngle = maxSteerAngle*steer;
			}
		}
	}


	/// <summary>
	/// Wheel motorTorque and steerAngle keep their last values until Move runs again.
	/// </summary>
	public void StopCar (){
		steer=0;
		acceleration=0;
		rigidbody.velocity = Vector3.zero;
	}


	private void OnTriggerEnter (Collider other){
		TriggerCarCollidedEvent (other.gameObject);
	}
	private void OnTriggerStay(Collider other){
		TriggerCarCollisionStayEvent (other.gameObject);
	}
	private void OnTriggerExit (Collider other){
		TriggerCarCollisionExitEvent (other.gameObject);
	}


	private void OnCollisionEnter (Collision other){
		// Contacts on the Road layer raise no event; triggers are forwarded whatever their layer.
		if(other.collider.gameObject.layer !=LayerMask.NameToLayer("Road")){
			TriggerCarCollidedEvent (other.gameObject);
		}
	}

	private void OnDestroy (){
		StopEngineSound();
	}

}
