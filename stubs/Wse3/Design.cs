// Stand-in for Microsoft.Web.Services3.Design (WSE 3.0): a policy made of one security assertion that
// creates the message filters.
namespace Microsoft.Web.Services3.Design
{
    /// <summary>The context a filter is created in.</summary>
    public class FilterCreationContext
    {
    }

    /// <summary>A security assertion: creates the filters for client and service messages.</summary>
    public abstract class SecurityPolicyAssertion
    {
        public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);

        public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);

        public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);

        public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);
    }

    /// <summary>The policy a client protocol applies to its messages.</summary>
    public class Policy
    {
        public Policy(SecurityPolicyAssertion assertion)
        {
            Assertion = assertion;
        }

        public SecurityPolicyAssertion Assertion { get; private set; }
    }
}
