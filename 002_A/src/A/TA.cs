/*
 * Binds static delegate fields to generated methods that call a constructor found by metadata
 * tokens. DP resolves the delegate type and the constructor in the module captured by the static
 * constructor. It then fills every static non-public field of that delegate type with a dynamic
 * method that wraps the constructor.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace A
{
	internal sealed class TA
	{
		static TA()
		{
			if (typeof(MulticastDelegate) != null)
			{
				TA.moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
			}
		}

		public static void DP(int delegateTypeToken, int constructorToken, int declaringTypeToken)
		{
			Type type;
			ConstructorInfo constructorInfo;
			try
			{
				// Tokens resolve in the first module of the executing assembly, and a bad token
				// throws out of DP.
				type = Type.GetTypeFromHandle(TA.moduleHandle.ResolveTypeHandle(delegateTypeToken));
				object obj;
				// Any other value is passed as the declaring type context for resolving the
				// constructor.
				if (declaringTypeToken != 16777215)
				{
					obj = MethodBase.GetMethodFromHandle(TA.moduleHandle.ResolveMethodHandle(constructorToken), TA.moduleHandle.ResolveTypeHandle(declaringTypeToken));
				}
				else
				{
					obj = MethodBase.GetMethodFromHandle(TA.moduleHandle.ResolveMethodHandle(constructorToken));
				}
				constructorInfo = (ConstructorInfo)obj;
			}
			catch (Exception)
			{
				throw;
			}
			FieldInfo[] fields = type.GetFields(BindingFlags.GetField | BindingFlags.Static | BindingFlags.NonPublic);
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				// A field that fails is left unset, and the loop goes on to the next one.
				try
				{
					ParameterInfo[] parameters = constructorInfo.GetParameters();
					// Slot 0 holds the instance by reference, so a constructor with two parameters
					// gives three arguments.
					int num = parameters.Length + 1;
					Type[] array = new Type[num];
					array[0] = constructorInfo.DeclaringType.MakeByRefType();
					for (int j = 1; j < num; j++)
					{
						array[j] = parameters[j - 1].ParameterType;
					}
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, null, array, type, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					if (num > 0)
					{
						iLGenerator.Emit(OpCodes.Ldarg_0);
					}
					if (num > 1)
					{
						iLGenerator.Emit(OpCodes.Ldarg_1);
					}
					if (num > 2)
					{
						iLGenerator.Emit(OpCodes.Ldarg_2);
					}
					if (num > 3)
					{
						iLGenerator.Emit(OpCodes.Ldarg_3);
					}
					// Indexes from 4 upward need Ldarg_S, which takes a byte operand.
					if (num > 4)
					{
						int num2 = 4;
						while (num2 < num)
						{
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)num2);
							num2++;
						}
					}
					iLGenerator.Emit(OpCodes.Call, constructorInfo);
					iLGenerator.Emit(OpCodes.Ret);
					Delegate value = dynamicMethod.CreateDelegate(type);
					fieldInfo.SetValue(null, value);
				}
				catch (Exception)
				{
				}
			}
		}

		private static readonly ModuleHandle moduleHandle;
	}
}
