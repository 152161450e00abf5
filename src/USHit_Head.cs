/// <summary>
/// The head's hit box: BulletHandler follows the bullet to it with the slow-motion camera.
/// </summary>
public class USHit_Head : AS_BulletHiter {
}
