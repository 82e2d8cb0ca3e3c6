-- Reference data of the database upgrade (029 DatabaseService.UpdateProjectResources, run after the PO schema).
-- PO.Specification: the specifications the code names: Specification.IFIP (1, the IFIP specification; its
-- calculation is BreedingCalculationKind.IFIP, data value 'A') and SpecificationService.DefaultSpecificationId (14,
-- the one taken when no specification has the licence's country). No code, name, country or repository editor is
-- given for them.
-- A column that the DAL reads as not null and that the code gives no value for takes its type's zero (an enum's
-- first member or None, 0, false).
IF NOT EXISTS (SELECT 1 FROM PO.Specification WHERE Id = 1)
    INSERT INTO PO.Specification (Id, BreedingCalculationKind, RepositoryEditorId) VALUES (1, 'A', 0)
IF NOT EXISTS (SELECT 1 FROM PO.Specification WHERE Id = 14)
    INSERT INTO PO.Specification (Id, BreedingCalculationKind, RepositoryEditorId) VALUES (14, 'A', 0)
