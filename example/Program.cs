using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

// The start: does Unity's part on the stand-in, loads the golf scene and plays a round's first shots.
var pallo = Kentta.Lataa();
// Without this step no behaviour has had Start yet, so the first shot would be taken on a ball
// that has not been set up.
Engine.FixedStep();  // Start, and the first fixed step
Laukaus("driveriNyti", new Vector3(1.5f, 0f, 10f), 30f, false);
Laukaus("seiskaNyti", new Vector3(-1f, 0f, 10f), 40f, true);
new GameObject("LinkkiButtoni").AddComponent<LinkOpener>().OpenURL("https://example.com/");  // as the link button's onClick

// Plays one shot the way a player would: choose the club, optionally pick the side view, aim, set
// the angle and hit. Without sivulta, the hit button is pressed a second time while the ball is in
// flight.
void Laukaus(string maila, Vector3 aimeri, float kulma, bool sivulta)
{
    Kentta.ValitseMaila(maila);
    // The side view takes effect on the next hit, so it has to be pressed before HitButtoniGOZU.
    if (sivulta) Kentta.Paina(pallo.SivuButtoni);
    CydevelGlobaalit.aimerinPosGlob = aimeri;  // the aimer
    pallo.SetLaunchAngle(kulma);                // the angle slider
    Kentta.Paina(pallo.HitButtoniGOZU);
    // The clip is read before the flight, because a shot that ends near the flag plays another
    // clip (kruunu_mp3 in the tests).
    string aani = pallo.GetComponent<AudioSource>().playedClip.name;
    if (!sivulta)
    {
        // One step puts the ball in flight, so the second press lands mid-shot, where the tests
        // expect it to change nothing.
        Engine.FixedStep();
        Kentta.Paina(pallo.HitButtoniGOZU);  // pressed again while the ball flies
    }
    Kentta.Lenna(pallo);

    // Every GameObject field is found by reflection, so a new field whose name matches one of
    // these prefixes is listed with no change here.
    var nimet = typeof(GolfBallMINI).GetFields().Select(f => f.GetValue(pallo)).OfType<GameObject>()
        .Where(o => o.activeSelf && (o.name.StartsWith("kruunu") || o.name.Contains("tuli") || o.name.StartsWith("Lippu") || o.name.StartsWith("texti")))
        .Select(o => o.name);
    Console.WriteLine($"Shot {CydevelGlobaalit.shottiLKM}: {aani}, pitch {pallo.transform.eulerAngles.x}, yaw {pallo.transform.eulerAngles.y}, " +
        $"distance {pallo.stats.distance:F2}, height {pallo.stats.height:F2}, to the flag {pallo.stats.etaisyys:F2}, " +
        $"camera {(pallo.KameraTiilla.enabled ? "KameraTiilla" : "KameraSivula")}, skybox {RenderSettings.skybox.name}");
    Console.WriteLine("  active: " + string.Join(", ", nimet));
}

// The golf scene, as Unity loads it: the ball, the objects, clips, cameras and skyboxes of its inspector, and the wiring.
public static class Kentta
{
    /// <summary>
    /// Fills the ball the way Unity fills its inspector. Each public field of type GameObject,
    /// AudioClip, Material or Camera gets a new object named after the field. Fields of any other
    /// type are left as they are.
    /// </summary>
    public static GolfBallMINI Lataa()
    {
        var palloGO = new GameObject("GolfBallMINI");
        palloGO.AddComponent<Rigidbody>();
        palloGO.AddComponent<AudioSource>();
        var pallo = palloGO.AddComponent<GolfBallMINI>();
        foreach (var kentta in typeof(GolfBallMINI).GetFields())
        {
            object arvo = kentta.FieldType == typeof(GameObject) ? new GameObject(kentta.Name)
                : kentta.FieldType == typeof(AudioClip) ? new AudioClip { name = kentta.Name }
                : kentta.FieldType == typeof(Material) ? new Material { name = kentta.Name }
                : kentta.FieldType == typeof(Camera) ? new GameObject(kentta.Name).AddComponent<Camera>()
                : null;
            if (arvo != null) kentta.SetValue(pallo, arvo);
            // Target flags (LippuKohde) stay active here, and the tests expect Start to leave only
            // LippuKohde1 shown.
            if (arvo is GameObject go && (go.name is "textiOutti" or "textiBunkkerissa" or "textiSuper"
                || go.name.StartsWith("Lippu") && !go.name.StartsWith("LippuKohde"))) go.SetActive(false);  // shown by the game
        }
        // Only one camera is on: the tee camera. Program tells which view is active by
        // KameraTiilla.enabled.
        pallo.KameraSivula.enabled = false;
        RenderSettings.skybox = pallo.SkyBoxTii;
        pallo.stats = new BallStatsMINI();
        pallo.LippuKohde1.transform.position = new Vector3(0f, 0f, 12f);
        // Vector3 is a struct, so this copies the flag's position; moving LippuKohde1 later does
        // not move posKohde.
        CydevelGlobaalit.posKohde = pallo.LippuKohde1.transform.position;

        // HitBall runs on pointer down, the same call Paina makes.
        pallo.HitButtoniGOZU.AddComponent<PressHandler>().OnPress.AddListener(pallo.HitBall);
        pallo.onShotEnd.AddListener(pallo.Pikkukruunut);
        pallo.SivuButtoni.AddComponent<PressHandler>().OnPress.AddListener(pallo.SivuButtoni.AddComponent<NakymaSivulta>().SivuNakyma);
        return pallo;
    }

    // As the bag does: one club's flag on, the others off.
    public static void ValitseMaila(string maila)
    {
        // Any static field ending in "Nyti" counts as a club. Exactly the named one becomes true,
        // or none if no field has that name.
        foreach (var kentta in typeof(CydevelGlobaalit).GetFields())
            if (kentta.Name.EndsWith("Nyti")) kentta.SetValue(null, kentta.Name == maila);
        CydevelGlobaalit.driveriapuBoole = maila == "driveriNyti";
    }

    /// <summary>
    /// Throws NullReferenceException if the object has no PressHandler, since GetComponent then
    /// gives null.
    /// </summary>
    public static void Paina(GameObject nappi) => nappi.GetComponent<PressHandler>().OnPointerDown(new PointerEventData());

    // Runs fixed steps until the ball stops.
    public static void Lenna(GolfBallMINI pallo)
    {
        while (pallo.isHit) Engine.FixedStep();
    }
}
