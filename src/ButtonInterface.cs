/// <summary>
/// Implemented by every shootable button; Gun reaches it with SendMessage on the Basebutton's object.
/// </summary>
public interface ButtonInterface {
	void f_PressButton ();
}
