using System;
using System.Runtime.Serialization;

namespace Galtarix.OmniPage.Server.Client.Model
{
    /// <summary>
    /// An engine setting of a job: its name and its value.
    /// </summary>
    [DataContract]
    public class Setting : IEquatable<Setting>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Setting" /> class.
        /// </summary>
        /// <param name="name">Setting name.</param>
        /// <param name="value">Setting value.</param>
        public Setting(string name = default(string), string value = default(string))
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Setting name.
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Setting value.
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public string Value { get; set; }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        public override bool Equals(object input)
        {
            return this.Equals(input as Setting);
        }

        /// <summary>
        /// Returns true if Setting instances are equal
        /// </summary>
        public bool Equals(Setting input)
        {
            if (input == null)
                return false;

            return this.Name == input.Name && this.Value == input.Value;
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.Name != null)
                    hashCode = hashCode * 59 + this.Name.GetHashCode();
                if (this.Value != null)
                    hashCode = hashCode * 59 + this.Value.GetHashCode();
                return hashCode;
            }
        }
    }
}
