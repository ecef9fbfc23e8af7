/*
 * Creates an instance of the class named by the ExceptionClassType app setting when AppException
 * is requested; any other type throws.
 */
using System;
using System.Configuration;
using ELTADOR.Framework.BusinessObjects;
using System.Runtime.Remoting;

namespace ELTADOR.Framework.ClassFactory
{
	public class ObjectActivation
	{
		private ObjectActivation(){}
		public static object Create(Type type) 
		{
			Type varType = null;
			if(type.Equals(typeof(AppException)))
			{
				// If Type.GetType cannot resolve this setting, varType stays null and
				// Activator.CreateInstance throws.
				varType = Type.GetType(ConfigurationManager.AppSettings["ExceptionClassType"]);
			}
			else
			{
				throw new Exception("Type " + type.FullName + " does not exist.");
			}

			// The configured class needs a public parameterless constructor.
			object obj = Activator.CreateInstance(varType);
			return obj;
		}

	
	}
}
