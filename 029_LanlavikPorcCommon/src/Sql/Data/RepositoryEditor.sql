-- Reference data of the database upgrade (029 DatabaseService.UpdateProjectResources, run after the PO schema).
-- PO.RepositoryEditor: the editor the code names, ExportTopigsSesameService's TopigsRepositoryEditorId (12). No
-- code or name is given for it (the repository update writes them when it brings the editor).
IF NOT EXISTS (SELECT 1 FROM PO.RepositoryEditor WHERE Id = 12)
    INSERT INTO PO.RepositoryEditor (Id) VALUES (12)
