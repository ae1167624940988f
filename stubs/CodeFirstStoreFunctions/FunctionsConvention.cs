// Stand-in for CodeFirstStoreFunctions (FunctionsConvention<TContext>), which no package registry serves here.
// Written from its caller (Lanritra.Data.ModelContext) on EF6's public metadata API: each method of the context
// marked [DbFunction] that returns IQueryable of a complex type becomes a composable table-valued function in the
// store model (under the given schema) and a composable function import of the same name in the conceptual
// container, mapped column by column onto the complex type's properties.
using System;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Reflection;

namespace CodeFirstStoreFunctions
{
    public class FunctionsConvention<TContext> : IStoreModelConvention<EntityContainer>
        where TContext : DbContext
    {
        private readonly string _defaultSchema;

        public FunctionsConvention(string defaultSchema)
        {
            _defaultSchema = defaultSchema;
        }

        public void Apply(EntityContainer item, DbModel model)
        {
            foreach (MethodInfo method in typeof(TContext).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
            {
                var attribute = method.GetCustomAttribute<DbFunctionAttribute>();
                // Only [DbFunction] methods that return IQueryable are mapped, and their element
                // type is sought among complex types alone. The CodeFirstStoreFunctions library
                // also maps table-valued functions that return entity types, and stored
                // procedures.
                if (attribute == null || !method.ReturnType.IsGenericType || method.ReturnType.GetGenericTypeDefinition() != typeof(IQueryable<>))
                    continue;
                Type elementType = method.ReturnType.GetGenericArguments()[0];
                ComplexType complexType = model.ConceptualModel.ComplexTypes.FirstOrDefault(c => c.Name == elementType.Name);
                AddFunction(model, attribute.FunctionName, complexType, method.GetParameters());
            }
        }

        private void AddFunction(DbModel model, string name, ComplexType complexType, ParameterInfo[] rgParameters)
        {
            var rgConceptualParameters = rgParameters.Select(p => FunctionParameter.Create(p.Name, GetPrimitiveType(p.ParameterType), ParameterMode.In)).ToArray();
            var rgStoreParameters = rgConceptualParameters.Select(p => FunctionParameter.Create(p.Name, GetStoreType(model, p.TypeUsage).EdmType, ParameterMode.In)).ToArray();
            var rgColumns = complexType.Properties.Select(p => EdmProperty.Create(p.Name, GetStoreType(model, p.TypeUsage)));

            EdmFunction storeFunction = EdmFunction.Create(name, model.StoreModel.EntityTypes.Select(t => t.NamespaceName).FirstOrDefault() ?? "CodeFirstDatabaseSchema", DataSpace.SSpace,
                new EdmFunctionPayload
                {
                    Schema = _defaultSchema,
                    StoreFunctionName = name,
                    IsComposable = true,
                    Parameters = rgStoreParameters,
                    ReturnParameters = new[] { FunctionParameter.Create("ReturnType", RowType.Create(rgColumns, null).GetCollectionType(), ParameterMode.ReturnValue) }
                }, null);
            model.StoreModel.AddItem(storeFunction);

            EdmFunction functionImport = EdmFunction.Create(name, model.ConceptualModel.Container.Name, DataSpace.CSpace,
                new EdmFunctionPayload
                {
                    IsComposable = true,
                    IsFunctionImport = true,
                    Parameters = rgConceptualParameters,
                    ReturnParameters = new[] { FunctionParameter.Create("ReturnType", complexType.GetCollectionType(), ParameterMode.ReturnValue) }
                }, null);
            model.ConceptualModel.Container.AddFunctionImport(functionImport);

            var resultMapping = new FunctionImportResultMapping();
            resultMapping.AddTypeMapping(new FunctionImportComplexTypeMapping(complexType,
                new Collection<FunctionImportReturnTypePropertyMapping>(complexType.Properties.Select(p => (FunctionImportReturnTypePropertyMapping)new FunctionImportReturnTypeScalarPropertyMapping(p.Name, p.Name)).ToList())));
            model.ConceptualToStoreMapping.AddFunctionImportMapping(new FunctionImportMappingComposable(functionImport, storeFunction, resultMapping, model.ConceptualToStoreMapping));
        }

        private static PrimitiveType GetPrimitiveType(Type clrType)
        {
            Type type = Nullable.GetUnderlyingType(clrType) ?? clrType;
            return PrimitiveType.GetEdmPrimitiveTypes().FirstOrDefault(t => t.ClrEquivalentType == type);
        }

        private static TypeUsage GetStoreType(DbModel model, TypeUsage typeUsage)
        {
            return model.ProviderManifest.GetStoreType(typeUsage);
        }
    }
}
