/*
 * Tests the golf ball with xUnit on the stub engine. The constructor runs anew for each test: it
 * clears the engine, every CydevelGlobaalit field and the side-view flag, loads a fresh scene with
 * Kentta.Lataa, and takes one fixed step so Start has run. Each test then sets globals, presses
 * buttons or calls the ball's methods, and steps the engine. It checks active objects, velocity,
 * the last clip played and the stats. The engine list, the globals and RenderSettings are static,
 * so parallel runs are turned off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GolfBallTests
{
    readonly GolfBallMINI pallo;
    readonly Rigidbody body;

    public GolfBallTests()
    {
        Engine.Reset();
        // Setting null by reflection gives value-type fields their default (false, 0, a zero
        // vector) and strings null, so no shot count or flag carries over between tests.
        foreach (var kentta in typeof(CydevelGlobaalit).GetFields()) kentta.SetValue(null, null);
        // This flag lives on NakymaSivulta, outside the loop above, so it needs its own reset.
        NakymaSivulta.sivukamerahittiapu = false;
        pallo = Kentta.Lataa();
        body = pallo.GetComponent<Rigidbody>();
        Engine.FixedStep();  // Start, and the first step fetches the AudioSource
    }

    /// <summary>
    /// The stub records the last clip passed to Play, so this is null until something plays.
    /// </summary>
    AudioClip Soi() => pallo.GetComponent<AudioSource>().playedClip;

    /// <summary>
    /// Aims at z 10 with x at ten times xPerZ, so 0.15 puts the aimer at (1.5, 0, 10), about 8.5
    /// degrees right, always with a 30-degree launch.
    /// </summary>
    void Tahtaa(float xPerZ)
    {
        CydevelGlobaalit.aimerinPosGlob = new Vector3(xPerZ * 10f, 0f, 10f);
        pallo.SetLaunchAngle(30f);
    }

    [Fact]
    public void StartShowsTheFirstTargetOnly()
    {
        // Lataa creates every GameObject field active and hides only three texts and the
        // non-target Lippu flags. So targets 2 and 3, the tee, crowns, fires and end texts being
        // off shows that setup hid them.
        Assert.True(pallo.LippuKohde1.activeSelf);
        Assert.All(new[] { pallo.LippuKohde2, pallo.LippuKohde3, pallo.TiiPyoriva, pallo.kruunuPallo, pallo.tulirengas,
                pallo.kruunuPieni1, pallo.kruunuPieni5, pallo.pikkutuli1, pallo.pikkutuli5,
                pallo.textiPeliloppu, pallo.textiPeliloppu20shot, pallo.textiTrevino },
            o => Assert.False(o.activeSelf));
        Assert.True(CydevelGlobaalit.panelBoole);
    }

    [Theory]
    [InlineData(0.15f, null, 11f)]    // right: the step above 10 %
    [InlineData(-0.15f, null, -14f)]  // left
    [InlineData(0.5f, "pie", 50f)]    // "pie" skips the right-hand steps
    public void AimingSetsPitchAndStepsTheYaw(float xPerZ, string apuMRK, float yaw)
    {
        CydevelGlobaalit.apuMRK = apuMRK;
        Tahtaa(xPerZ);
        // Pitch is the launch angle negated. Yaw is not atan of xPerZ (8.5 degrees for 0.15, 26.6
        // for 0.5) but the stepped values of the rows.
        Assert.Equal(-30f, pallo.transform.eulerAngles.x);
        Assert.Equal(yaw, pallo.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void PressingTheHitButtonSendsTheBallAlongItsAimWithTheClubsSound()
    {
        Tahtaa(0.15f);
        Kentta.ValitseMaila("femmaNyti");
        Kentta.Paina(pallo.HitButtoniGOZU);
        Vector3 v = body.velocity;
        // x/z must be tan 11° ≈ 0.194, the stepped yaw, not the aimer's 0.15, and rise over ground
        // speed must be tan 30° ≈ 0.577.
        Assert.Equal(MathF.Tan(11f * MathF.PI / 180f), v.x / v.z, 3);
        Assert.Equal(MathF.Tan(30f * MathF.PI / 180f), v.y / new Vector3(v.x, 0f, v.z).magnitude, 3);
        Assert.Same(pallo.femma_mp3, Soi());
        Assert.False(pallo.aimerWGT.activeSelf || pallo.trajectoryLR.activeSelf);
    }

    [Fact]
    public void ASecondHitWhileTheBallFliesChangesNothing()
    {
        int lahdot = 0;
        pallo.onShotStart.AddListener(() => lahdot++);
        pallo.HitBall();
        Vector3 v = body.velocity;
        // A press while the ball flies must keep the velocity and must not raise onShotStart
        // again.
        pallo.HitBall();
        Assert.Equal(v, body.velocity);
        Assert.Equal(1, lahdot);
    }

    [Fact]
    public void InRainAnyClubButTheOneIronEndsTheShotsUi()
    {
        CydevelGlobaalit.sadeBoole = true;
        Kentta.ValitseMaila("driveriNyti");
        pallo.HitBall();
        // Assert.False on an object goes through the implicit bool, so each object must be
        // destroyed, not just hidden.
        Assert.All(new[] { pallo.PaneeliValikoimaZU, pallo.HitButtoniGOZU, pallo.BagiButtoni, pallo.PalloOranssi,
                pallo.TrajektoriLinja, pallo.DroneButtoni, pallo.SivuButtoni, pallo.NimiTeksti, pallo.AikaTeksti },
            o => Assert.False(o));
        Assert.True(pallo.textiTrevino.activeSelf && pallo.TiiPyoriva.activeSelf && CydevelGlobaalit.kruunuAlasBoole);
        Assert.Same(pallo.driveri_mp3, Soi());
    }

    [Fact]
    public void InRainTheOneIronEndsRainAndLightning()
    {
        CydevelGlobaalit.sadeBoole = CydevelGlobaalit.zalamaBoole = true;
        Kentta.ValitseMaila("hyrraNyti");
        // Hitting with hyrraNyti in rain sets rauta1Boole, clears both weather flags and leaves
        // the panel alive.
        pallo.HitBall();
        Assert.True(CydevelGlobaalit.rauta1Boole);
        Assert.False(CydevelGlobaalit.sadeBoole || CydevelGlobaalit.zalamaBoole || pallo.textiTrevino.activeSelf);
        Assert.True(pallo.PaneeliValikoimaZU);
    }

    [Theory]
    [InlineData(12f, true)]
    [InlineData(60f, false)]
    public void AShotIsTrackedAndEndsOnceWhenTheBallSlows(float kohdeZ, bool kruunu)
    {
        CydevelGlobaalit.posKohde = new Vector3(0f, 0f, kohdeZ);
        int loppu = 0;
        pallo.onShotEnd.AddListener(() => loppu = Time.frameCount);
        Tahtaa(0f);
        Kentta.ValitseMaila("driveriNyti");
        pallo.force = 3f;  // at rest well before 99 frames
        int lyonti = Time.frameCount;
        pallo.HitBall();
        for (int i = 0; i < 5; i++) Engine.FixedStep();
        Assert.True(pallo.stats.height > 0f && pallo.transform.position.y > 0f);
        Kentta.Lenna(pallo);
        for (int i = 0; i < 10; i++) Engine.FixedStep();
        // Force 3 rests the ball well inside 99 frames, so the first bound checks that the end
        // waits over 99 frames from the hit. loppu keeps the last firing, so a second firing from
        // the second extra step on fails the other bound.
        Assert.True(loppu > lyonti + 99 && loppu < Time.frameCount - 9);
        Assert.Equal(Vector3.zero, body.velocity);
        Vector3 paikka = pallo.transform.position;
        // The test expects distance to equal the final z, and etaisyys its gap to the target's z,
        // within 0.05.
        Assert.Equal(paikka.z, pallo.stats.distance, 0.05);
        Assert.Equal(Math.Abs(kohdeZ - paikka.z), pallo.stats.etaisyys, 0.05);
        Assert.Equal(kruunu, pallo.kruunuPallo.activeSelf && pallo.tulirengas.activeSelf);
        Assert.Equal(kruunu ? pallo.kruunu_mp3 : pallo.driveri_mp3, Soi());
        Assert.False(CydevelGlobaalit.driveriapuBoole);
    }

    [Fact]
    public void AShotEndingOutInABunkerOrAsTheLastShowsItsText()
    {
        // This hit is counted as the eighteenth and last, so the end-of-game text joins the out
        // and bunker texts.
        CydevelGlobaalit.shottiLKM = 17;
        pallo.HitBall();
        CydevelGlobaalit.outtiBoole = CydevelGlobaalit.bunuBoole = true;  // the course's triggers, during the flight
        Kentta.Lenna(pallo);
        Assert.True(pallo.textiOutti.activeSelf && pallo.textiBunkkerissa.activeSelf && pallo.textiPeliloppu.activeSelf);
        Assert.True(CydevelGlobaalit.pallotloppuBoole);
    }

    [Theory]
    [InlineData(2, "LippuOikeaTuuli1", "LippuKohde1")]
    [InlineData(3, "LippuVasenTuuli1", "LippuKohde1")]
    [InlineData(9, "LippuVasenTuuli2", "LippuKohde2")]
    [InlineData(12, "LippuOikeaTuuli3", "LippuKohde3")]
    [InlineData(15, "LippuVasenTuuli3", "LippuKohde3")]
    [InlineData(18, "LippuOikeaTuuli1", "LippuKohde1")]
    public void AShotsEndShowsTheWindFlagAndTargetOfItsCount(int shotti, string tuulilippu, string kohde)
    {
        CydevelGlobaalit.shottiLKM = shotti - 1;
        pallo.HitBall();
        Kentta.Lenna(pallo);
        // Only fields named LippuVasen…, LippuOikea… or LippuKohde… are checked, and each must be
        // on exactly when it is the row's wind flag or target.
        foreach (var lippu in typeof(GolfBallMINI).GetFields())
            if (lippu.Name.StartsWith("LippuVasen") || lippu.Name.StartsWith("LippuOikea") || lippu.Name.StartsWith("LippuKohde"))
                Assert.Equal(lippu.Name == tuulilippu || lippu.Name == kohde, ((GameObject)lippu.GetValue(pallo)).activeSelf);
    }

    [Theory]
    [InlineData(0, -1)]
    [InlineData(3, 1)]
    [InlineData(6, -1)]
    [InlineData(9, 1)]
    [InlineData(12, -1)]
    [InlineData(15, 1)]
    [InlineData(18, -1)]
    public void TheWindTurnsWithTheShotCount(int shotti, int suunta)
    {
        pallo.keskituuli = 0.7f;
        CydevelGlobaalit.shottiLKM = shotti;
        Engine.FixedStep();
        pallo.HitBall();
        // Read right after the hit, before Move slows it by Friction × dt = 0.08 per step. Rows 0,
        // 6, 12 and 18 expect -0.7, and rows 3, 9 and 15 expect +0.7.
        Assert.Equal(suunta * 0.7f, body.angularVelocity.y, 3);
    }

    [Fact]
    public void SmallCrownsComeInOrderOnlyNearTheTarget()
    {
        var kruunut = new[] { pallo.kruunuPieni1, pallo.kruunuPieni2, pallo.kruunuPieni3, pallo.kruunuPieni4, pallo.kruunuPieni5 };
        var tulet = new[] { pallo.pikkutuli1, pallo.pikkutuli2, pallo.pikkutuli3, pallo.pikkutuli4, pallo.pikkutuli5 };
        // At etaisyys 27 no crown appears. At 10, each call adds the next crown and fire in turn,
        // and the fifth call sets kp5Boole.
        pallo.stats.etaisyys = 27f;
        pallo.Pikkukruunut();
        Assert.False(kruunut[0].activeSelf);
        pallo.stats.etaisyys = 10f;
        for (int i = 0; i < 5; i++)
        {
            pallo.Pikkukruunut();
            Assert.True(kruunut[i].activeSelf && tulet[i].activeSelf);
            Assert.True(i == 4 || !kruunut[i + 1].activeSelf);
        }
        Assert.True(CydevelGlobaalit.kp5Boole);
    }

    [Fact]
    public void SmallCrownsGoWithKruunutPoisAndEarnedOnesComeBackOutsideANewGame()
    {
        pallo.stats.etaisyys = 10f;
        pallo.Pikkukruunut();
        pallo.Pikkukruunut();
        // kruunutPois hides earned crowns and fires, and a step while uusiPeli holds keeps them
        // hidden. The next step without it brings back crowns 1 and 2 but not their fires.
        CydevelGlobaalit.kruunutPois = true;
        pallo.PikkukruunutPois();
        Assert.False(pallo.kruunuPieni1.activeSelf || pallo.kruunuPieni2.activeSelf || pallo.pikkutuli1.activeSelf || pallo.pikkutuli2.activeSelf);
        CydevelGlobaalit.uusiPeli = true;
        Engine.FixedStep();
        Assert.False(pallo.kruunuPieni1.activeSelf);
        CydevelGlobaalit.uusiPeli = false;
        Engine.FixedStep();
        Assert.True(pallo.kruunuPieni1.activeSelf && pallo.kruunuPieni2.activeSelf);
        Assert.False(pallo.kruunuPieni3.activeSelf || pallo.pikkutuli1.activeSelf);
    }

    [Fact]
    public void AResetAfterAShotShowsTheTrajectoryAndHidesTheTexts()
    {
        pallo.trajectoryLR.SetActive(false);
        CydevelGlobaalit.shottiLKM = 1;
        CydevelGlobaalit.resetBoole = true;
        Engine.FixedStep();
        Assert.True(pallo.trajectoryLR.activeSelf && CydevelGlobaalit.mulliganBoole);
        Assert.False(pallo.textiOutti.activeSelf || pallo.textiBunkkerissa.activeSelf);
    }

    [Fact]
    public void TheSideViewButtonSwitchesTheCamerasOnTheNextHitOnce()
    {
        // The side button only arms sivukamerahittiapu. The cameras, side flag and skybox switch
        // on the next hit, which also clears the flag.
        Kentta.Paina(pallo.SivuButtoni);
        Assert.True(pallo.KameraTiilla.enabled);
        Kentta.Paina(pallo.HitButtoniGOZU);
        Assert.True(!pallo.KameraTiilla.enabled && pallo.KameraSivula.enabled && pallo.LippuSivulta.activeSelf);
        Assert.Same(pallo.SkyBoxSivulla, RenderSettings.skybox);
        Assert.False(NakymaSivulta.sivukamerahittiapu);
    }

    [Fact]
    public void APlayedShotCountsOnceAndTheSixthEndsOnTheSecondTarget()
    {
        for (int shotti = 1; shotti <= 6; shotti++)
        {
            // The five extra steps after each shot must not count it again, and after six shots
            // the second target and its right wind flag show.
            pallo.HitBall();
            Kentta.Lenna(pallo);
            for (int i = 0; i < 5; i++) Engine.FixedStep();
            Assert.Equal(shotti, CydevelGlobaalit.shottiLKM);
            Assert.True(pallo.kruunuPieni1.activeSelf);  // onShotEnd gives the small crowns
        }
        Assert.True(pallo.LippuKohde2.activeSelf && pallo.LippuOikeaTuuli2.activeSelf);
        Assert.False(pallo.LippuKohde1.activeSelf);
    }

    [Fact]
    public void OpeningALinkHereHandsItToApplicationOpenURL()
    {
        var vanha = Console.Out;
        // Console output is captured to see what the stub's Application.OpenURL writes, and it is
        // restored before asserting.
        var konsoli = new StringWriter();
        Console.SetOut(konsoli);
        new GameObject("LinkkiButtoni").AddComponent<LinkOpener>().OpenURL("https://example.com/");
        Console.SetOut(vanha);
        Assert.Contains("Application.OpenURL: https://example.com/", konsoli.ToString());
    }
}
