    using UnityEngine;
    
    /// <summary>
    /// Debug fly camera driven by T/G/R/Y/F/H. Shift turns the same keys into rotation, and Ctrl
    /// switches to the fast speeds.
    /// </summary>
    public class FreeCamera : MonoBehaviour
    {
        public int adjustmentSpeed;
        public int adjustmentRotSpeed;
        public int fastSpeed;
        public int fastRotSpeed;
        public int speed;
        public int rotspeed;
        public bool shift;
        public bool control;
        
        void Start()
        {
            // Removes the scene's MainCamera-tagged object so it does not compete with this one.
            // If this object is itself tagged MainCamera, it may destroy itself.
            Destroy(GameObject.FindGameObjectWithTag("MainCamera"));
        }
        
        // Update is called once per frame
        void Update()
        {
            if (Input.GetKey(KeyCode.LeftShift)) {
                shift = true;
            }
            
            if (!Input.GetKey(KeyCode.LeftShift)) {
                shift = false;
            }
            
            if (Input.GetKey(KeyCode.LeftControl)) {
                control = true;
            }
            
            if (!Input.GetKey(KeyCode.LeftControl)) {
                control = false;
            }
            
            // Ctrl is read every frame, so releasing it restores the adjustment speeds
            // immediately.
            if (control) {//press control to go faster
                speed = fastSpeed;
                rotspeed = fastRotSpeed;
            }
            
            if (!control) {
                speed = adjustmentSpeed;
                rotspeed = adjustmentRotSpeed;
            }
            
            
            
            //moving forward (T)
            if (Input.GetKey("t") && !shift) {
                // Speeds are per second because of deltaTime. For example, an adjustmentSpeed of 5
                // moves about 0.083 units per frame at 60 fps.
                gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
            //moving backward (g)
            if (Input.GetKey("g") && !shift) {
                gameObject.transform.Translate(Vector3.forward * -speed * Time.deltaTime);
            }
            //moving up (r)
            if (Input.GetKey("r") && !shift) {
                gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
            }
            //moving down (y)
            if (Input.GetKey("y") && !shift) {
                gameObject.transform.Translate(Vector3.up * -speed * Time.deltaTime);
            }
            //moving right (h)
            if (Input.GetKey("h") && !shift) {
                // Negating left gives right, so H and F are mirror moves.
                gameObject.transform.Translate(Vector3.left * -speed * Time.deltaTime);
            }
            //moving left (f)
            if (Input.GetKey("f") && !shift) {
                gameObject.transform.Translate(Vector3.left * speed * Time.deltaTime);
            }
            
            //roatating left (hold shift and press h)
            if (Input.GetKey("h") && shift) {
                // With Shift held, the movement keys rotate instead, in rotspeed degrees per
                // second. The !shift checks above stop a key from both moving and rotating.
                gameObject.transform.Rotate(Vector3.up * -rotspeed * Time.deltaTime);
            }
            //roatating right (hold shift and press f)
            if (Input.GetKey("f") && shift) {
                gameObject.transform.Rotate(Vector3.up * rotspeed * Time.deltaTime);
            }
            //roatating up (hold shift and press t)
            if (Input.GetKey("t") && shift) {
                gameObject.transform.Rotate(Vector3.right * -rotspeed * Time.deltaTime);
            }
            //rotating down (hold shift and press g)
            if (Input.GetKey("g") && shift) {
                gameObject.transform.Rotate(Vector3.right * rotspeed * Time.deltaTime);;
            }
            //rotating clockwise (hold shift and press r)
            if (Input.GetKey("r") && shift) {
                gameObject.transform.Rotate(Vector3.forward * -rotspeed * Time.deltaTime);
            }
            //roatating counter clockwise (hold shift and press y)
            if (Input.GetKey("y") && shift) {
                gameObject.transform.Rotate(Vector3.forward * rotspeed * Time.deltaTime);;
            }
        }
    }
