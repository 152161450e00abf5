/// <summary>
/// The body's hit box: BulletHandler hands the hit on at once, with no slow-motion camera.
/// </summary>
public class USHit_Body : AS_BulletHiter {
}
