/*
 * Runs one golf shot at a time and keeps the game's crowns, wind flags and messages in step with a
 * shared shot counter in the static CydevelGlobaalit fields. SetLaunchAngle turns the ball from
 * the shared aimer position. HitBall then pushes the ball along its local forward axis, adds spin
 * that includes the current wind, plays the club sound and may switch to the side camera. While
 * the shot flies, FixedUpdate can add a Magnus force and records height and distance in stats.
 * Once the ball has slowed, it stops the ball, raises the shot count and updates crowns, flags and
 * end-of-game flags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class GolfBallMINI : MonoBehaviour
{
    [Header("Shot")]
    public float force = 7f;
    public float magnusConstant = 1f;
    [SerializeField] private PowerUpButton siirtovoima;
    [Header("T U U L I 0.7")]
    public float keskituuli;
    /// <summary>
    /// Signed wind for the next hit. HitBall adds it to the Y (side) spin, so it bends the flight
    /// left or right.
    /// </summary>
    private float tuuli;
    [Header("                               ")]
    public AudioClip driveri_mp3;
    public AudioClip spooni_mp3;
    public AudioClip hyrra_mp3;
    public AudioClip femma_mp3;
    public AudioClip seiska_mp3;
    public AudioClip ysi_mp3;
    public AudioClip pitsi_mp3;
    public AudioClip putti_mp3;
    public AudioClip kruunu_mp3;
    /// <summary>
    /// Taken from this GameObject in every FixedUpdate. HitBall plays clips through it, so it stays
    /// null until at least one physics step has run.
    /// </summary>
    AudioSource GolfAudioSource;
    bool audioApuOnOFF;
    [Header("                 ")]
    private Rigidbody rigidbody;
    [Header("                          ")]
    public GameObject trajectoryLR;

    /// <summary>
    /// Crown shown when a shot stops near the target. Each club branch in HitBall except the putter
    /// moves it down 10 units.
    /// </summary>
    public GameObject kruunuPallo;
    public GameObject tulirengas;
    public GameObject kruunuPieni1;
    public GameObject kruunuPieni2;
    public GameObject kruunuPieni3;
    public GameObject kruunuPieni4;
    public GameObject kruunuPieni5;
    public GameObject pikkutuli1;
    public GameObject pikkutuli2;
    public GameObject pikkutuli3;
    public GameObject pikkutuli4;
    public GameObject pikkutuli5;
    bool pikkuKruunuBoole;
    
    public GameObject textiPeliloppu;
    public GameObject textiPeliloppu20shot;
    public GameObject textiOutti;
    public GameObject textiBunkkerissa;
    public GameObject textiSuper;
    public GameObject textiTrevino;
    

    [Range(-1f, 1f)] 
    [Tooltip("-1 backspin,+1 topspin")]
    public float backspin; // side scroll: Z axis tills.    LS  -1 Z:ssa backspin,  +1 topspin
    
    [Range(-0.015f, 0.015f)] 
    [Tooltip("-0.015 left, +0.015 right")]
    public float sideSpin;
    
    [Space]
    public bool useMagnus = false;
    
    /// <summary>
    /// True from HitBall until FixedUpdate finds the ball stopped. Any HitBall call while it is
    /// true does nothing.
    /// </summary>
    public bool isHit = false;
    
    public GameObject aimerWGT;
    public GameObject TiiPyoriva;  /// siirto Unity aimerista YMPARISTO ROOTTIIN

    [Header("Stats PTT")]
    public BallStatsMINI stats;
    
    /// <summary>
    /// Time.frameCount when the shot began. It counts rendered frames, not physics steps, so the
    /// wait before the stop test depends on frame rate.
    /// </summary>
    private long hitFrame;

    /// <summary>
    /// Raised in HitBall after the shot state is set and before any force is applied.
    /// </summary>
    public UnityEvent onShotStart = new UnityEvent();
    /// <summary>
    /// Raised in FixedUpdate after the ball is stopped and the shot count is raised, and before
    /// flags, crowns and messages change.
    /// </summary>
    public UnityEvent onShotEnd = new UnityEvent();
    
    /// <summary>
    /// Where the current shot began. HitBall resets it, and stats.distance is measured from it.
    /// </summary>
    private Vector3 startPos;

    private int iKohdeaika = 7;
    private int iKohdeaikaB = 3;

    [Header("P I T U U K S I A")]
    protected float aimerinPosX;
    protected float aimerinPosZ;
    
    /// <summary>
    /// Six copies of the raw aimer ratio. Each threshold in SetLaunchAngle tests a copy, so it
    /// still sees the first value after rotYProse has been overwritten.
    /// </summary>
    protected float rotYProse;
    protected float rotYProseA;
    protected float rotYProseB;
    protected float rotYProseC;
    protected float rotYProseD;
    protected float rotYProseE;
    protected float rotYProseF;
    
    [Header("Kamerat")]
    public Camera KameraTiilla;
    public Camera KameraSivula;
   
    [Header("Skyboxit")]
    public Material SkyBoxTii;
    public Material SkyBoxSivulla;
   
    public bool kultaBoole;

    [Header("L i p u t")]
    public GameObject LippuVasenTuuli1;
    public GameObject LippuOikeaTuuli1;
    public GameObject LippuVasenTuuli2;
    public GameObject LippuOikeaTuuli2;
    public GameObject LippuVasenTuuli3;
    public GameObject LippuOikeaTuuli3;
    public GameObject LippuSivulta;
    
    [Header("K o h t e e t")]
    public GameObject LippuKohde1;
    public GameObject LippuKohde2;
    public GameObject LippuKohde3;

    [Header("Z U K O L L E")]
    public GameObject PaneeliValikoimaZU;
    public GameObject HitButtoniGOZU;
    public GameObject BagiButtoni;
    public GameObject PalloOranssi;
    public GameObject TrajektoriLinja;
    public GameObject DroneButtoni;
    public GameObject SivuButtoni;
    public GameObject NimiTeksti;
    public GameObject AikaTeksti;

    // Start is called before the first frame update
    void Start()
    {
        // HitBall and FixedUpdate both need the Rigidbody. Neither checks for null, so the object
        // must have one.
        rigidbody = GetComponent<Rigidbody>();
        
        // Only the first target flag shows at the start. LiputVasenOikea moves to the second and
        // third targets as the shot count grows.
        LippuKohde1.SetActive(true);  // 1 kohde
        LippuKohde2.SetActive(false);
        LippuKohde3.SetActive(false);

        // Start position before any shot, so distance is defined even before the first HitBall.
        startPos = transform.position;
        TiiPyoriva.SetActive(false);
        
        CydevelGlobaalit.panelBoole = true;
        
        kruunuPallo.SetActive(false);
        tulirengas.SetActive(false);
        kruunuPieni1.SetActive(false);
        kruunuPieni2.SetActive(false);
        kruunuPieni3.SetActive(false);
        kruunuPieni4.SetActive(false);
        kruunuPieni5.SetActive(false);
        pikkutuli1.SetActive(false);
        pikkutuli2.SetActive(false);
        pikkutuli3.SetActive(false);
        pikkutuli4.SetActive(false);
        pikkutuli5.SetActive(false);
        textiPeliloppu.SetActive(false);
        textiPeliloppu20shot.SetActive(false);
        textiTrevino.SetActive(false);
    }

    void FixedUpdate()
    {
        // Each physics step shows again every small crown whose static flag is set, unless a new
        // game is flagged. Hiding them here alone does not last, because the next step brings them
        // back.
        if (!CydevelGlobaalit.uusiPeli && CydevelGlobaalit.kp1Boole)
        {
            kruunuPieni1.SetActive(true);
        }

        if (!CydevelGlobaalit.uusiPeli && CydevelGlobaalit.kp2Boole)
        {
            kruunuPieni2.SetActive(true);
        }
        
        if (!CydevelGlobaalit.uusiPeli && CydevelGlobaalit.kp3Boole)
        {
            kruunuPieni3.SetActive(true);
        }
        
        if (!CydevelGlobaalit.uusiPeli && CydevelGlobaalit.kp4Boole)
        {
            kruunuPieni4.SetActive(true);
        }
        
        if (!CydevelGlobaalit.uusiPeli && CydevelGlobaalit.kp5Boole)
        {
            kruunuPieni5.SetActive(true);
        }
        
        
        
        
        // Wind sign from the shot count in blocks of three: counts of 2 or less are negative, 3–5
        // positive, 6–8 negative, and so on up to 18 and above negative. For example, count 4 with
        // keskituuli 0.7 gives tuuli +0.7. LiputVasenOikea uses the same blocks for its flags.
        if (CydevelGlobaalit.shottiLKM <= 2)
        {
            tuuli = -keskituuli;
        }

        if (CydevelGlobaalit.shottiLKM == 3 || CydevelGlobaalit.shottiLKM == 4 || CydevelGlobaalit.shottiLKM == 5)
        {
            tuuli = +keskituuli;
        }

        if (CydevelGlobaalit.shottiLKM == 6 || CydevelGlobaalit.shottiLKM == 7 || CydevelGlobaalit.shottiLKM == 8)
        {
            tuuli = -keskituuli;
        }
        
        if (CydevelGlobaalit.shottiLKM == 9 || CydevelGlobaalit.shottiLKM == 10 || CydevelGlobaalit.shottiLKM == 11)
        {
            tuuli = +keskituuli;
        }
        
        if (CydevelGlobaalit.shottiLKM == 12 || CydevelGlobaalit.shottiLKM == 13 || CydevelGlobaalit.shottiLKM == 14)
        {
            tuuli = -keskituuli;
        }
        
        if (CydevelGlobaalit.shottiLKM == 15 || CydevelGlobaalit.shottiLKM == 16 || CydevelGlobaalit.shottiLKM == 17)
        {
            tuuli = +keskituuli;
        }
        
        if (CydevelGlobaalit.shottiLKM >= 18)
        {
            tuuli = -keskituuli;
        }
        
        if (CydevelGlobaalit.kruunuBoole)
        {
            kruunuPallo.SetActive(false);
        }

        // audioApuOnOFF is reset to true on every step. The hit and crown code sets it to false.
        GolfAudioSource = this.gameObject.GetComponent<AudioSource>();
        audioApuOnOFF = true;
        
        // While a reset is pending after at least one shot, the trajectory is shown and the out
        // and bunker messages are hidden. resetBoole is cleared only at the end of an in-flight
        // step, so this repeats every step until the next shot is airborne.
        if (CydevelGlobaalit.resetBoole && CydevelGlobaalit.shottiLKM > 0)
        {
            trajectoryLR.SetActive(true);
            CydevelGlobaalit.mulliganBoole = true;
            textiOutti.SetActive(false);
            textiBunkkerissa.SetActive(false);
        }

        // Comes after the reset branch, so side view wins and the trajectory stays hidden.
        if (CydevelGlobaalit.sivultalBoole)
        {
            trajectoryLR.SetActive(false);
        }

        // Everything below runs only while a shot is in flight.
        if (!isHit) return;

        if (useMagnus)
        {
            // Magnus force: the cross product of spin and velocity is at right angles to both. Its
            // size grows with spin rate, speed and magnusConstant.
            rigidbody.AddForce(magnusConstant * Vector3.Cross(rigidbody.angularVelocity, rigidbody.velocity));
        }

        // The stop test waits 100 frames after the hit, so the shot cannot end in its first
        // frames. After that, speed under 0.99 counts as stopped.
        if (Time.frameCount > hitFrame + 99)
        {
            if (rigidbody.velocity.magnitude < 0.99f)
            {
                // A shot that ended less than 1 unit from where it began opens the panel again.
                if(stats.distance < 1)
                {
                    CydevelGlobaalit.panelBoole = true;
                }
                
                isHit = false;
                CydevelGlobaalit.apuHittiBool = false;
                CydevelGlobaalit.apuHittiStringi = "pysahty";
                
                // Speed is under 0.99 but not zero, so both velocities are zeroed to stop the ball
                // drifting.
                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;
                
                // The count is raised before the events, flags and game-end checks, so these all
                // see the new number. For example, the 18th completed shot goes from 17 to 18 and
                // shows textiPeliloppu.
                CydevelGlobaalit.shottiLKM++;
                onShotEnd?.Invoke();
                
                if (CydevelGlobaalit.freezeBoole)
                {
                    trajectoryLR.SetActive(false);
                }


                if (CydevelGlobaalit.tlrBoole1)
                {
                    trajectoryLR.SetActive(false);
                }
                
                LiputVasenOikea();

                // Crown check within 28 units of the target. The first target also needs
                // driveriapuBoole. The second and third need under 27 units and a count (after the
                // increment) of at least 7 and 13. A distance of zero skips that part.
                if (stats.etaisyys < 28)
                {
                    if (LippuKohde1.activeSelf && CydevelGlobaalit.driveriapuBoole)
                    {
                        kruunuPallo.SetActive(true);
                        tulirengas.SetActive(true);
                        GolfAudioSource.clip = kruunu_mp3;
                        GolfAudioSource.Play();
                        audioApuOnOFF = false;
                    }


                    if (LippuKohde2.activeSelf && stats.etaisyys < 27 && CydevelGlobaalit.shottiLKM >= 7)
                    {
                        if (stats.distance != 0)
                        {
                            kruunuPallo.SetActive(true);
                        }

                        if (stats.etaisyys != 0)
                        {
                            GolfAudioSource.clip = kruunu_mp3;
                            GolfAudioSource.Play();
                            audioApuOnOFF = false;
                        }
                    }

                    if (LippuKohde3.activeSelf && stats.etaisyys < 27 && CydevelGlobaalit.shottiLKM >= 13)
                    {
                        if(stats.distance != 0)
                        {kruunuPallo.SetActive(true);}
                        if (stats.etaisyys != 0)
                        {
                            GolfAudioSource.clip = kruunu_mp3;
                            GolfAudioSource.Play();
                            audioApuOnOFF = false;
                        }
                    }
                }
                
                
                
                    if (CydevelGlobaalit.outtiBoole)
                    {
                        textiOutti.SetActive(true);
                    }

                    if (CydevelGlobaalit.bunuBoole)
                    {
                        textiBunkkerissa.SetActive(true);
                    }
                    
                    // Exact matches, so each one fires only on the stop that brings the count to
                    // that value.
                    if (CydevelGlobaalit.shottiLKM == 18)
                    {
                        textiPeliloppu.SetActive(true);
                        CydevelGlobaalit.pallotloppuBoole = true;
                    }

                    if (CydevelGlobaalit.shottiLKM == 19 && CydevelGlobaalit.sadeBoole == false)
                    {
                        CydevelGlobaalit.eogApuBoole = true;
                    }
                    
                // Cleared on every stop, so the first-target crown needs it set again before each
                // shot.
                CydevelGlobaalit.driveriapuBoole = false;
                return;
            }
        }

        // Stops the ball spinning while it flies. The constraint is not removed here.
        if (CydevelGlobaalit.freezeBoole)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        }

        
        
        // Keeps the highest point seen. This code never lowers stats.height.
        if (transform.position.y > stats.height)
        {
            stats.height = transform.position.y;
        }
        
        stats.distance = Vector3.Distance(transform.position, startPos);
        
        // Distance to the shared target position. The crown checks above and Pikkukruunut read it.
        stats.etaisyys = Vector3.Distance(transform.position, CydevelGlobaalit.posKohde);
        
        // Publishes the ball position every step the shot is in flight.
        CydevelGlobaalit.xPositioSiirto = transform.position.x;  // siirto Unity aimeriin YMPÄRISTÖ ROOTIN KAUTTA.
        CydevelGlobaalit.yPositioSiirto = transform.position.y;  
        CydevelGlobaalit.zPositioSiirto = transform.position.z;

        // Reached only on in-flight steps that did not stop the ball. It ends the repeating reset
        // branch near the top.
        CydevelGlobaalit.resetBoole = false;
    }
        public void HitBall()
        {
            // Cleared on each hit, so the out and bunker messages at the stop show only if the
            // flags are set again during this shot.
            CydevelGlobaalit.outtiBoole = false;
            CydevelGlobaalit.bunuBoole = false;

            if (isHit)
            {
                Debug.Log("EI koskaan tulosta tätä");
                return;
            }

            // The new start point and hitFrame must be set before FixedUpdate runs again, or
            // distance and the 100-frame wait would use the last shot.
            startPos = transform.position;
            isHit = true;
            CydevelGlobaalit.apuHittiBool = true;
            CydevelGlobaalit.apuHittiStringi = "hitti";
            hitFrame = Time.frameCount;
            
            onShotStart?.Invoke();
            
            // Impulse along the ball's local forward, which SetLaunchAngle sets. The effective
            // impulse is force × 1.1, so 7 gives 7.7, and the speed change is that divided by the
            // Rigidbody mass.
            rigidbody.AddRelativeForce(Vector3.forward * force * 1.1f, ForceMode.Impulse);
            Vector3 spin = new Vector3(backspin, sideSpin + tuuli, 0);
            // Spin is also applied in local space, so its axes turn with the aim.
            rigidbody.AddRelativeTorque(spin, ForceMode.Impulse);
            

            trajectoryLR.SetActive(false);

           if(CydevelGlobaalit.mulliganBoole == true)
           {
               trajectoryLR.SetActive(false);
           }
           
           // The club branches are separate ifs. If several club flags are set, each plays in turn
           // and only the last clip is heard. The crown also drops 10 units for each branch taken.
           if(CydevelGlobaalit.driveriNyti)  // TORNADO MERKKI ILMOITTAA
           {
               TiiPyoriva.SetActive(true);
               GolfAudioSource.clip = driveri_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;

               // In rain, the shot locks the round: the selection UI is destroyed and textiTrevino
               // is shown.
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
              
           if(CydevelGlobaalit.spooniNyti)  // TORNADO MERKKI ILMOITTAA
           {
               GolfAudioSource.clip = spooni_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           
           if(CydevelGlobaalit.hyrraNyti)  // rauta1 TRIPPIT PT
           {
               GolfAudioSource.clip = hyrra_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   // This branch clears sadeBoole. Later branches in the same call then skip their
                   // UI-destroying blocks.
                   CydevelGlobaalit.rauta1Boole = true;
                   CydevelGlobaalit.zalamaBoole = false;
                   CydevelGlobaalit.sadeBoole = false;
               }
           }
           
           if(CydevelGlobaalit.femmaNyti)
           {
               GolfAudioSource.clip = femma_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           
           if(CydevelGlobaalit.seiskaNyti)
           {
               GolfAudioSource.clip = seiska_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           if(CydevelGlobaalit.ysiNyti)
           {
               GolfAudioSource.clip = ysi_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           if(CydevelGlobaalit.pitsiNyti)
           {
               GolfAudioSource.clip = pitsi_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               kruunuPallo.transform.position += Vector3.down * 10f;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           if(CydevelGlobaalit.putteriNyti)
           {
               GolfAudioSource.clip = putti_mp3;
               GolfAudioSource.Play();
               audioApuOnOFF = false;
               
               if(CydevelGlobaalit.sadeBoole)
               {
                   CydevelGlobaalit.kruunuAlasBoole = true;
                   Destroy(PaneeliValikoimaZU);
                   Destroy(HitButtoniGOZU);
                   Destroy(BagiButtoni);
                   Destroy(PalloOranssi);
                   Destroy(TrajektoriLinja);
                   Destroy(DroneButtoni);
                   Destroy(SivuButtoni);
                   Destroy(NimiTeksti);
                   Destroy(AikaTeksti);
                   textiTrevino.SetActive(true);
               }
           }
           
           // Hides the crown on each FixedUpdate until a later stop shows it again.
           CydevelGlobaalit.kruunuBoole = false;

aimerWGT.SetActive(false);

// A one-time request for the side camera. The flag is cleared here, so later shots stay on the tee
// camera unless it is set again.
if (NakymaSivulta.sivukamerahittiapu == true)
{
    KameraTiilla.enabled = false;
    KameraSivula.enabled = true;
    RenderSettings.skybox = SkyBoxSivulla;
    NakymaSivulta.sivukamerahittiapu = false;

    
    // Uses the count before this shot's increment. The side flag shows for the first six shots
    // (0–5) and is hidden from 6 on.
    if (CydevelGlobaalit.shottiLKM <= 5)
    {
        LippuSivulta.SetActive(true);
    }

    if (CydevelGlobaalit.shottiLKM >= 6) 
    {
        LippuSivulta.SetActive(false);
    }

    if (CydevelGlobaalit.shottiLKM >= 17)
    {
        LippuKohde1.SetActive(true);
    }
       
}
        }
        
    /// <summary>
    /// Sets the ball's pitch to -launchAngle. Unity's positive X rotation tilts forward downward,
    /// so the negative value raises the launch. Yaw comes from the ratio of the aimer's x to z
    /// times 100, turned into stepped angles in degrees. Yaw is written as an absolute world angle,
    /// not added to the current one.
    /// </summary>
    public void SetLaunchAngle(float launchAngle)
    {
        aimerinPosX = CydevelGlobaalit.aimerinPosGlob.x;
        aimerinPosZ = CydevelGlobaalit.aimerinPosGlob.z;
        
        rotYProse = (aimerinPosX / aimerinPosZ) * 100f;
        rotYProseA = rotYProse;
        rotYProseB = rotYProse;
        rotYProseC = rotYProse;
        rotYProseD = rotYProse;
        rotYProseE = rotYProse;
        rotYProseF = rotYProse;
        
        Vector3 rotforYRelative = transform.eulerAngles;
        rotforYRelative.x = -launchAngle;

        // Positive ratios are tested from the lowest threshold to the highest, so the last one
        // passed wins. A ratio of 25 passes 7, 10 and 20 and gives 17. A ratio of 7 or less keeps
        // its raw value. When apuMRK is "pie", positive ratios skip this table and are used as
        // they are.
        if(CydevelGlobaalit.apuMRK != "pie")
        {
            if(rotYProseA > 7f)
            {
                rotYProse = 5;
            }

            if(rotYProseB > 10f)
            {
                rotYProse = 11;
            }
        
            if(rotYProseC > 20f)
            {
                rotYProse = 17; 
            }
            
            if(rotYProseD > 30f)
            {
                rotYProse = 25;
            }
            
            if(rotYProseE > 40f)
            {
                rotYProse = 29;
            }

            if(rotYProseF > 70f)
            {
                rotYProse = 40;
            }
            
            if(rotYProseF > 80f)
            {
                rotYProse = 45;
            }
            
            if(rotYProseF > 90f)
            {
                rotYProse = 50;
            }
            
            if(rotYProseF > 95f)
            {
                rotYProse = 55;
            }
            
            if(rotYProseF > 100f)
            {
                rotYProse = 60;
            }
            
            if(rotYProseF > 105f)
            {
                rotYProse = 65;
            }
            
            if(rotYProseF > 110f)
            {
                rotYProse = 70;
            }
            
            if(rotYProseF > 115f)
            {
                rotYProse = 75;
            }
            
            if(rotYProseF > 120f)
            {
                rotYProse = 80;
            }
        }
        
        // Negative ratios are tested from -130 toward zero, and the last match wins. -25 gives
        // -19. -125 gives -67. -50 passes -70 but not -40 and gives -33. -3 gives -5. A ratio of
        // -130 or less keeps its raw value.
        if (rotYProse < 0)
        {
            if(rotYProseF > -130f)
            {
                rotYProse = -67f;
            }
            
            if(rotYProseF > -120f)
            {
                rotYProse = -64f;
            }
            
            if(rotYProseF > -115f)
            {
                rotYProse = -63f;
            }
            
            if(rotYProseF > -110f)
            {
                rotYProse = -60f;
            }
            
            if(rotYProseF > -100f)
            {
                rotYProse = -55f;
            }

            if(rotYProseF > -95f)
            {
                rotYProse = -50f;
            }
            
            if(rotYProseF > -90f)
            {
                rotYProse = -47f;
            }
            
            if(rotYProseF > -85f)
            {
                rotYProse = -43f;
            }
            
            if(rotYProseF > -80f)
            {
                rotYProse = -40f;
            }
            
            if(rotYProseF > -75f)
            {
                rotYProse = -37f;
            }
            
            if(rotYProseF > -70f)
            {
                rotYProse = -33f;
            }
            
            if(rotYProseE > -40f)
            {
                rotYProse = -22;
            }

            if(rotYProseD > -30f)
            {
                rotYProse = -19;
            }
            
            if(rotYProseC > -20f)
            {
                rotYProse = -14;
            }
            
            if(rotYProseB > -10f)
            {
                rotYProse = -11;
            }
        
            if(rotYProseA > -7f)
            {
                rotYProse = -5;
            }
        }

        rotforYRelative.y = rotYProse;
        transform.eulerAngles = rotforYRelative;
    }

    /// <summary>
    /// Runs after the count is raised at each stop. It shows the wind flag for the next shot, in
    /// the same three-shot blocks as the wind sign: negative wind with an Oikea flag, positive with
    /// a Vasen flag. The target moves from flag 1 to flag 2 at count 6, to flag 3 at count 12, and
    /// back to flag 1 at 18. Each block hides only the flag before it, so it depends on the count
    /// rising one at a time.
    /// </summary>
    private void LiputVasenOikea()
    {
        if (CydevelGlobaalit.shottiLKM <= 2)
        {
            LippuOikeaTuuli1.SetActive(true);
        }

        if (CydevelGlobaalit.shottiLKM == 3 || CydevelGlobaalit.shottiLKM == 4 || CydevelGlobaalit.shottiLKM == 5)
        {
            LippuVasenTuuli1.SetActive(true);
            LippuOikeaTuuli1.SetActive(false);
        }
        
        if (CydevelGlobaalit.shottiLKM == 6 || CydevelGlobaalit.shottiLKM == 7 || CydevelGlobaalit.shottiLKM == 8)
        {
            LippuKohde1.SetActive(false);
            LippuKohde2.SetActive(true);
            LippuKohde3.SetActive(false);
            LippuVasenTuuli1.SetActive(false);
            LippuOikeaTuuli2.SetActive(true);
        }

        if (CydevelGlobaalit.shottiLKM == 9 || CydevelGlobaalit.shottiLKM == 10 || CydevelGlobaalit.shottiLKM == 11)
        {
            LippuKohde1.SetActive(false);
            LippuKohde2.SetActive(true);
            LippuKohde3.SetActive(false);
            LippuVasenTuuli2.SetActive(true);
            LippuOikeaTuuli2.SetActive(false);
        }

        if (CydevelGlobaalit.shottiLKM == 12 || CydevelGlobaalit.shottiLKM == 13 || CydevelGlobaalit.shottiLKM == 14)
        {
            LippuKohde1.SetActive(false);
            LippuKohde2.SetActive(false);
            LippuKohde3.SetActive(true);
            LippuVasenTuuli2.SetActive(false);
            LippuOikeaTuuli3.SetActive(true);
        }

        if (CydevelGlobaalit.shottiLKM == 15 || CydevelGlobaalit.shottiLKM == 16 || CydevelGlobaalit.shottiLKM == 17)
        {
            LippuKohde1.SetActive(false);
            LippuKohde2.SetActive(false);
            LippuKohde3.SetActive(true);
            LippuVasenTuuli3.SetActive(true);
            LippuOikeaTuuli3.SetActive(false);

        }

    if (CydevelGlobaalit.shottiLKM >= 18)
    {
        LippuKohde1.SetActive(true);
        LippuKohde2.SetActive(false);
        LippuKohde3.SetActive(false);
        LippuVasenTuuli1.SetActive(false);
        LippuOikeaTuuli1.SetActive(true);

    }

    }

    /// <summary>
    /// Gives at most one small crown per call, in order 1 to 5, when the ball is within 27 units of
    /// the target and that distance is not zero. The static kp flags record progress. Once all four
    /// earlier flags are set, each call shows the fifth crown again.
    /// </summary>
    public void Pikkukruunut()
    {
        if (stats.etaisyys < 27 && stats.etaisyys != 0)
        {
            if (!kruunuPieni1.activeSelf && !CydevelGlobaalit.kp1Boole && !CydevelGlobaalit.kp2Boole)
            {
                kruunuPieni1.SetActive(true);
                pikkutuli1.SetActive(true);
                CydevelGlobaalit.kp1Boole = true;
                return;
            }

            if (CydevelGlobaalit.kp1Boole && !CydevelGlobaalit.kp2Boole)
            {
                kruunuPieni2.SetActive(true);
                CydevelGlobaalit.kp2Boole = true;
                pikkutuli2.SetActive(true);
                return;
            }

            if (CydevelGlobaalit.kp1Boole && CydevelGlobaalit.kp2Boole && !CydevelGlobaalit.kp3Boole)
            {
                kruunuPieni3.SetActive(true);
                pikkutuli3.SetActive(true);
                CydevelGlobaalit.kp3Boole = true;
                return;
            }

            if (CydevelGlobaalit.kp1Boole && CydevelGlobaalit.kp2Boole && CydevelGlobaalit.kp3Boole && !CydevelGlobaalit.kp4Boole)
            {
                kruunuPieni4.SetActive(true);
                pikkutuli4.SetActive(true);
                CydevelGlobaalit.kp4Boole = true;
                return;
            }

            if (CydevelGlobaalit.kp1Boole && CydevelGlobaalit.kp2Boole && CydevelGlobaalit.kp3Boole && CydevelGlobaalit.kp4Boole)
            {
                kruunuPieni5.SetActive(true);
                pikkutuli5.SetActive(true);
                CydevelGlobaalit.kp5Boole = true;
                return;
            }

            Debug.Log("ELSE lopussa: ");
        }
    }

    /// <summary>
    /// Hides all small crowns and fires only while kruunutPois is set. The kp flags are left as
    /// they are, so FixedUpdate shows the earned crowns again on its next step unless uusiPeli is
    /// set.
    /// </summary>
    public void PikkukruunutPois()
    {
        if (CydevelGlobaalit.kruunutPois)
        {
            kruunuPieni1.SetActive(false);
            kruunuPieni2.SetActive(false);
            kruunuPieni3.SetActive(false);
            kruunuPieni4.SetActive(false);
            kruunuPieni5.SetActive(false);
            pikkutuli1.SetActive(false);
            pikkutuli2.SetActive(false);
            pikkutuli3.SetActive(false);
            pikkutuli4.SetActive(false);
            pikkutuli5.SetActive(false);
        }
    }

}
