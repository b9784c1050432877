namespace Galsatix.AccountsApi.Client.Models
{
    /// <summary>
    /// AcceptCertification matches these by substring against the server certificate subject.
    /// StagingSubject equals ProductionSubject and is not listed there.
    /// </summary>
    public static class Certificates
    {
        public const string LocalhostSubject = "CN=localhost"; //This is the subject identifier that can be used to identify a localhost SSL certificate.
        public const string TestSubject = "CN=*-test.vendor.example"; //This is the subject identifier that can be used to identify a test SSL certificate.
        public const string ProductionSubject = "CN=*.vendor.example";//This is the subject identifier that can be used to identify a production SSL certificate.
        public const string StagingSubject = "CN=*.vendor.example";   //This is the subject identifier that can be used to identify a staging SSL certificate.
    }
}
