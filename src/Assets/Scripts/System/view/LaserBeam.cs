/*
 * Shows a beam between two beacons while Space is held. Pressing Space makes the start, end and
 * line objects from the prefab arrays, and releasing it destroys them. The Shooting coroutine,
 * started in Start, places the ends at the beacons on every frame while a beam exists and scrolls
 * the line's texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem {
    public class LaserBeam : MonoBehaviour {
        [Header ("Prefabs")]
        public GameObject[] beamLineRendererPrefab;
        public GameObject[] beamStartPrefab;
        public GameObject[] beamEndPrefab;

        [Header ("Positioning")]
        public GameObject StartBeacon;
        public GameObject EndBeacon;

        [Header ("Adjustable Variables")]
        public float beamEndOffset = 1f;
        public float textureScrollSpeed = 4f; //How fast the texture scrolls along the beam
        public float textureLengthScale = 3;  //Length of the beam texture

        /// <summary>
        /// Never assigned here, so it stays 0 and selects the first entry of each prefab array.
        /// </summary>
        private int currentBeam; //Currently selected beam index

        //Managing the beam instance
        private GameObject beamStart;
        private GameObject beamEnd;
        private GameObject beam;
        private LineRenderer line;
        private bool isBeam;

        void Start () {
            UnityEngine.Debug.Log ("+++スタート+++");
            StartCoroutine(Shooting());
        }
        void Update () {
            //logic for when the player hits space
            if (!isBeam && Input.GetKeyDown (KeyCode.Space)) {
                StartBeam ();
            }

            //when player releases space
            if (isBeam && Input.GetKeyUp (KeyCode.Space)) {
                DestroyBeam ();
            }
        }

        //methods: Instantiating prefabs, setting effect positions
        public void StartBeam () {
            // The isBeam guards make StartBeam and DestroyBeam do nothing when called twice in a
            // row.
            if (isBeam) {
                return;
            }

            // All three objects spawn at the origin; Shooting moves them to the beacons while
            // isBeam is true.
            beamStart = Instantiate (beamStartPrefab[currentBeam],
                new Vector3 (0, 0, 0), Quaternion.identity);

            beamEnd = Instantiate (beamEndPrefab[currentBeam],
                new Vector3 (0, 0, 0), Quaternion.identity);

            beam = Instantiate (beamLineRendererPrefab[currentBeam],
                new Vector3 (0, 0, 0), Quaternion.identity);

            line = beam.GetComponent<LineRenderer> ();

            isBeam = true;

            UnityEngine.Debug.Log ("照射開始：" + isBeam);
        }
        IEnumerator Shooting ()
        {
            // Runs for the lifetime of this component and does nothing on frames with no beam.
            while (true) {

                if (isBeam) {
                    ShootBeamInDir(StartBeacon.transform.position, EndBeacon.transform.position);
                }
                yield return 0;
            }
        }
        public void DestroyBeam () {
            if(!isBeam){
                return;
            }
            isBeam = false;
            Destroy (beamStart);
            Destroy (beamEnd);
            Destroy (beam);
            
            UnityEngine.Debug.Log ("照射終了：" + isBeam);

        }

        //Method to calculate positions from proper start/end points
        void ShootBeamInDir (Vector3 start, Vector3 end) {
            line.SetVertexCount (2);
            line.SetPosition (0, start);
            this.beamStart.transform.position = start;

            var beamEndPoint = end ;
            this.beamEnd.transform.position = beamEndPoint;
            line.SetPosition (1, beamEndPoint);

            // Turns the start effect toward the end and the end effect toward the start, so both
            // face along the beam.
            this.beamStart.transform.LookAt (this.beamEnd.transform.position);
            this.beamEnd.transform.LookAt (this.beamStart.transform.position);

            float distance = Vector3.Distance (start, end);
            // Tiles the texture by length rather than stretching it: a 6-unit beam with
            // textureLengthScale 3 repeats the texture twice.
            line.sharedMaterial.mainTextureScale = new Vector2 (distance / textureLengthScale, 1);
            // Moves the offset back by speed × frame time, 4 texture units per second at the
            // default speed. It changes sharedMaterial, so every renderer using that material
            // scrolls as well.
            line.sharedMaterial.mainTextureOffset -= new Vector2 (Time.deltaTime * textureScrollSpeed, 0);

        }
    }
}
