using System;
using System.Reflection;
using System.Reflection.Emit;

namespace A
{
    internal sealed class RA
    {
        private static readonly ModuleHandle _module;

        static RA()
        {
            _module = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
        }

        public static void DP(int typeToken, int constructorToken, int ownerTypeToken)
        {
            Type delegateType = Type.GetTypeFromHandle(_module.ResolveTypeHandle(typeToken));
            object resolved;
            if (ownerTypeToken == 16777215)
            {
                resolved = MethodBase.GetMethodFromHandle(_module.ResolveMethodHandle(constructorToken));
            }
            else
            {
                resolved = MethodBase.GetMethodFromHandle(_module.ResolveMethodHandle(constructorToken), _module.ResolveTypeHandle(ownerTypeToken));
            }
            ConstructorInfo constructor = (ConstructorInfo)resolved;

            FieldInfo[] fields = delegateType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField);
            foreach (FieldInfo field in fields)
            {
                try
                {
                    ParameterInfo[] parameters = constructor.GetParameters();
                    int count = parameters.Length;
                    Type[] types = new Type[count];
                    for (int i = 0; i < count; i++)
                    {
                        types[i] = parameters[i].ParameterType;
                    }
                    DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, constructor.DeclaringType, types, delegateType, true);
                    ILGenerator il = dynamicMethod.GetILGenerator();
                    if (count > 0)
                    {
                        il.Emit(OpCodes.Ldarg_0);
                    }
                    if (count > 1)
                    {
                        il.Emit(OpCodes.Ldarg_1);
                    }
                    if (count > 2)
                    {
                        il.Emit(OpCodes.Ldarg_2);
                    }
                    if (count > 3)
                    {
                        il.Emit(OpCodes.Ldarg_3);
                    }
                    if (count > 4)
                    {
                        for (int i = 4; i < count; i++)
                        {
                            il.Emit(OpCodes.Ldarg_S, (byte)i);
                        }
                    }
                    il.Emit(OpCodes.Newobj, constructor);
                    il.Emit(OpCodes.Ret);
                    Delegate proxy = dynamicMethod.CreateDelegate(delegateType);
                    field.SetValue(null, proxy);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
