// Stand-in for the host program's parameters manager: a tree of named models, configurations,
// sub-configurations and parameters that the host (here the example) fills and src/ reads.
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations
{
    /// <summary>One level of the tree. Add gives back the child already there.</summary>
    public class ParametersNode
    {
        private readonly Dictionary<string, ParametersNode> children = new Dictionary<string, ParametersNode>();
        private readonly Dictionary<string, IAttribute> attributes = new Dictionary<string, IAttribute>();

        public ParametersNode Add(string name) => children.TryGetValue(name, out var child) ? child : children[name] = new ParametersNode();

        public ParametersNode GetModel(string name) => children[name];
        public ParametersNode GetConfiguration(string name) => children[name];
        public ParametersNode GetSubConfiguration(string name) => children[name];
        public ParametersNode GetParameter(string name) => children[name];

        public void AddAttribute(string name, string value) => attributes[name] = new StringAttribute { Value = value };

        /// <summary>Null where the host added no attribute under that name.</summary>
        public IAttribute GetAttribute(string name) => attributes.TryGetValue(name, out var attribute) ? attribute : null;
    }
}

namespace ParametersManager.Valorizations.Attributes
{
    public interface IAttribute
    {
        string AsString();
        void ChangeFrom(object changedBy, string value);
    }

    public class StringAttribute : IAttribute
    {
        public string Value;

        public string AsString() => Value;

        public void ChangeFrom(object changedBy, string value) => Value = value;
    }
}
