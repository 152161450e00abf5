/// <summary>
/// The body's hit box: BulletHandler kills at once on it.
/// </summary>
public class USHit_Body : AS_BulletHiter {
}
