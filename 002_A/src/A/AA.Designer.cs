using System;
using System.Reflection;
using System.Reflection.Emit;

namespace A
{
    internal sealed class AA
    {
        private static readonly ModuleHandle _module;

        static AA()
        {
            _module = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
        }

        public static void CP(int typeToken, int methodToken, int ownerTypeToken)
        {
            Type delegateType = Type.GetTypeFromHandle(_module.ResolveTypeHandle(typeToken));
            object resolved;
            if (ownerTypeToken == 16777215)
            {
                resolved = MethodBase.GetMethodFromHandle(_module.ResolveMethodHandle(methodToken));
            }
            else
            {
                resolved = MethodBase.GetMethodFromHandle(_module.ResolveMethodHandle(methodToken), _module.ResolveTypeHandle(ownerTypeToken));
            }
            MethodInfo target = (MethodInfo)resolved;

            FieldInfo[] fields = delegateType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField);
            foreach (FieldInfo field in fields)
            {
                try
                {
                    Delegate proxy;
                    if (target.IsStatic)
                    {
                        proxy = Delegate.CreateDelegate(field.FieldType, target);
                    }
                    else
                    {
                        ParameterInfo[] parameters = target.GetParameters();
                        int count = parameters.Length + 1;
                        Type[] types = new Type[count];
                        if (target.DeclaringType.IsValueType)
                        {
                            types[0] = target.DeclaringType.MakeByRefType();
                        }
                        else
                        {
                            types[0] = typeof(object);
                        }
                        for (int i = 1; i < count; i++)
                        {
                            types[i] = parameters[i - 1].ParameterType;
                        }
                        DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, target.ReturnType, types, delegateType, true);
                        ILGenerator il = dynamicMethod.GetILGenerator();
                        il.Emit(OpCodes.Ldarg_0);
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
                        il.Emit(field.IsFamilyOrAssembly ? OpCodes.Callvirt : OpCodes.Call, target);
                        il.Emit(OpCodes.Ret);
                        proxy = dynamicMethod.CreateDelegate(delegateType);
                    }
                    field.SetValue(null, proxy);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
