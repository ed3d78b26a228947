/// <summary>
/// The tractor's irrigation machine: its switch and water are those of any attachment.
/// </summary>
public class irrigationMachine : DeviceConnection {
}
