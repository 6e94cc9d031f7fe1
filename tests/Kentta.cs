using UnityEngine;
using UnityEngine.EventSystems;

// Loads the golf scene as Unity would: the ball and the objects, clips, cameras and skyboxes of its inspector.
public static class Kentta
{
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
        }
        pallo.KameraSivula.enabled = false;
        RenderSettings.skybox = pallo.SkyBoxTii;
        pallo.stats = new BallStatsMINI();
        pallo.HitButtoniGOZU.AddComponent<PressHandler>().OnPress.AddListener(pallo.HitBall);
        return pallo;
    }

    // As the bag does: one club's flag on, the others off.
    public static void ValitseMaila(string maila)
    {
        foreach (var kentta in typeof(CydevelGlobaalit).GetFields())
            if (kentta.Name.EndsWith("Nyti")) kentta.SetValue(null, kentta.Name == maila);
        CydevelGlobaalit.driveriapuBoole = maila == "driveriNyti";
    }

    // Runs fixed steps until the ball stops.
    public static void Lenna(GolfBallMINI pallo)
    {
        while (pallo.isHit) Engine.FixedStep();
    }
}
