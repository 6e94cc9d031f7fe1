/*
 * Holds the game's shared state as static fields: the shot count, the target and aimer positions,
 * three position offsets, two helper strings and a set of boolean flags. Being static, the values
 * stay set across scenes, and the tests clear every field by reflection before each run.
 */
using UnityEngine;

public static class CydevelGlobaalit
{
    public static int shottiLKM;  // pelatut lyönnit
    public static string apuHittiStringi;
    public static string apuMRK;
    public static Vector3 posKohde;
    public static Vector3 aimerinPosGlob;
    public static float xPositioSiirto;
    public static float yPositioSiirto;
    public static float zPositioSiirto;

    public static bool panelBoole;
    public static bool uusiPeli;
    public static bool kp1Boole;
    public static bool kp2Boole;
    public static bool kp3Boole;
    public static bool kp4Boole;
    public static bool kp5Boole;
    public static bool kruunuBoole;
    public static bool kruunuAlasBoole;
    public static bool kruunutPois;
    public static bool resetBoole;
    public static bool mulliganBoole;
    public static bool sivultalBoole;
    public static bool apuHittiBool;
    public static bool freezeBoole;
    public static bool tlrBoole1;
    public static bool driveriapuBoole;
    public static bool outtiBoole;
    public static bool bunuBoole;
    public static bool pallotloppuBoole;
    public static bool sadeBoole;
    public static bool zalamaBoole;
    public static bool rauta1Boole;
    public static bool eogApuBoole;

    /// <summary>
    /// The fields ending in Nyti mark the chosen club. Kentta.ValitseMaila finds them by that
    /// suffix, sets only the named one true, and sets driveriapuBoole for the driver.
    /// </summary>
    public static bool driveriNyti;
    public static bool spooniNyti;
    public static bool hyrraNyti;
    public static bool femmaNyti;
    public static bool seiskaNyti;
    public static bool ysiNyti;
    public static bool pitsiNyti;
    public static bool putteriNyti;
}
