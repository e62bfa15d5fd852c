using UnityEngine;

	public class Utils
	{
		/// <summary>
		/// Maps a 960x640 design coordinate to the screen. The *100 and /100 cancel, so 480 on a
		/// 1920-wide screen gives 960.
		/// </summary>
		public static float getX(float valX)
		{
			float val=valX/960* 100;
			return (val/ 100)*Screen.width;
		}

		public static float getY(float valY)
		{
			float val=valY/640* 100;
			return (val/ 100)*Screen.height;
		}

		public bool isBackKeyPressed()
		{
			return Input.GetKeyDown(KeyCode.Escape);
		}

		/// <summary>
		/// Same formula as getX.
		/// </summary>
		public static float percX(float valX) //change for hundered percentage formula
		{
			float val=valX/960* 100;
			return (val/ 100)*Screen.width;
		}

		/// <summary>
		/// Same formula as getY.
		/// </summary>
		public static float percY(float valY)
		{
			float val=valY/640* 100;
			 return (val/ 100)*Screen.height;
		}
	
	        public static Vector3 getVector3(Vector3 vect)
		{
		    // Scales x by screen aspect over design aspect. At 1920x1080 the factor is
		    // 640/960*1920/1080, about 1.185.
		    vect.x=vect.x*640f/960f* Screen.width/Screen.height;
		    return vect;
		}
		
		public static void makeMultiresObject(Transform obj)
		{
		   	//obj must have rectangle based size
		    		//localScale.x for new origin is V=boundWidth or offset of boundWidth for center origin V=boundWidth/2;		   
        		float X=obj.localScale.x;
			
			float newX=  X*640f/960f* Screen.width/Screen.height;
			
		    // Only the x scale and x position change. The y and z values are kept.
		    obj.localScale=new Vector3(newX,obj.localScale.y,obj.localScale.z);
		    
		    	float newPositionX=  obj.localPosition.x*640f/960f* Screen.width/Screen.height;
			
		    obj.localPosition=new Vector3(newPositionX,obj.localPosition.y,obj.localPosition.z);
		}
		
		public static float getMultiObjectX(Transform obj)
		{
		    		   	//obj must have rectangle based size
		    		//localScale.x for new origin is V=boundWidth or offset of boundWidth for center origin V=boundWidth/2;		   
			return  obj.localScale.x*640f/960f* Screen.width/Screen.height;
		}
		
		public static float getMultiObjectY(Transform obj)
		{
		    		   	//obj must have rectangle based size
		    		//localScale.x for new origin is V=boundWidth or offset of boundWidth for center origin V=boundWidth/2;		   
			// Uses 960/640 instead, so at 1920x1080 the factor is about 2.667.
			return obj.localScale.y*960f/640f* Screen.width/Screen.height;
			
		}
		
	        public static float getMultiObjPosX(float x)
		{
		    		   	//obj must have rectangle based size
		    		//localScale.x for new origin is V=boundWidth or offset of boundWidth for center origin V=boundWidth/2;		   
			return x*640f/960f* Screen.width/Screen.height;
		}




		/// <summary>
		/// True only for LAN/Wi-Fi or carrier data reachability.
		/// </summary>
		public static bool isInternetConnected(){
			return
				  (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
				
		}
		

	}
