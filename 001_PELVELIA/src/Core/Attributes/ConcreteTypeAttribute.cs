using System;

namespace PELVELIA.Core.Attributes
{
  /// <summary>
  /// Names, by assembly-qualified name, the class that FacadeFactory creates for a service
  /// interface.
  /// </summary>
  [AttributeUsage(AttributeTargets.Interface)]
  public class ConcreteTypeAttribute : Attribute
  {
    public ConcreteTypeAttribute(string typeName)
    {
      TypeName = typeName;
    }

    public string TypeName { get; private set; }
  }
}
