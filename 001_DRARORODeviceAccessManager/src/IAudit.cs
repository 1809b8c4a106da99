/*
 * Records policy-change details and on/off switches of the product.
 */
namespace DRARORO.DeviceAccessManager
{
    public interface IAudit
    {
        void AuditPolicyChange(string auditDetail);
        void AuditSwitchOnOff(bool isEnabled);
    }
}
