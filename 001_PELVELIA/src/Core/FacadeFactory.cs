using System;
using PELVELIA.Core.Attributes;

namespace PELVELIA.Core
{
  public static class FacadeFactory
  {
    /// <summary>
    /// Creates the class that the [ConcreteType] attribute of T names.
    /// </summary>
    public static T CreateFacade<T>()
    {
      var concreteType = (ConcreteTypeAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ConcreteTypeAttribute));
      return (T)Activator.CreateInstance(Type.GetType(concreteType.TypeName, true));
    }
  }
}
