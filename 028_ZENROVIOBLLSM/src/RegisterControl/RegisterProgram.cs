/*
 * Two-value enum: RPM4Calculate is 0, RPM4OrderLine is 1.
 */
namespace ZENROVIO.BLLSM.RegisterControl {
    public enum RegisterProgram { RPM4Calculate, RPM4OrderLine }
}
