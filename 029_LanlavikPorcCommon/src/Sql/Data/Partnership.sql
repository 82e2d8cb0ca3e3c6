-- Reference data of the database upgrade (029 DatabaseService.UpdateProjectResources, run after the PO schema).
-- PO.Partnership: the partnerships the code names by id. No name, implementation class, static parameters or user
-- levels are given for them.
-- A column that the DAL reads as not null and that the code gives no value for takes its type's zero (an enum's
-- first member or None, 0, false).
-- ExportLorratroService.LorratroPartnershipId
IF NOT EXISTS (SELECT 1 FROM PO.Partnership WHERE Id = '3CF03323-AB75-40D6-95F9-524900C30ABF')
    INSERT INTO PO.Partnership (Id, UserParameterLevels) VALUES ('3CF03323-AB75-40D6-95F9-524900C30ABF', 0)
-- ExportTopigsSesameService.TopigsPartnershipId
IF NOT EXISTS (SELECT 1 FROM PO.Partnership WHERE Id = '896D70F9-0D27-4D30-B8E6-CEA5A44812F3')
    INSERT INTO PO.Partnership (Id, UserParameterLevels) VALUES ('896D70F9-0D27-4D30-B8E6-CEA5A44812F3', 0)
-- ExportTopigsSesameService.TopigsCap16PartnershipId
IF NOT EXISTS (SELECT 1 FROM PO.Partnership WHERE Id = 'FAAE5328-EAA3-4D8F-A9DC-345343A18B6C')
    INSERT INTO PO.Partnership (Id, UserParameterLevels) VALUES ('FAAE5328-EAA3-4D8F-A9DC-345343A18B6C', 0)
-- Constants.TopigsInternationalPartnerShipId
IF NOT EXISTS (SELECT 1 FROM PO.Partnership WHERE Id = '75BE59A7-AB2A-4598-B1FB-E954A8B3CD05')
    INSERT INTO PO.Partnership (Id, UserParameterLevels) VALUES ('75BE59A7-AB2A-4598-B1FB-E954A8B3CD05', 0)
