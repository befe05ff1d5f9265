-- HR tree: every tree's rows in one table, TreeName telling which view shows them.
CREATE TABLE IF NOT EXISTS hrTreeMember
(
    TreeName  varchar(40)  NOT NULL,
    ID        uuid         NOT NULL,
    Code      varchar(50)  NOT NULL,
    NameA     varchar(200) NOT NULL,
    NameE     varchar(200) NOT NULL,
    NodeType  int          NOT NULL,
    HasChild  int          NOT NULL DEFAULT 0,
    Parent_ID uuid         NULL,
    GrandCode varchar(200) NOT NULL,
    imag      bytea        NULL,
    PRIMARY KEY (TreeName, ID)
);

CREATE OR REPLACE VIEW vhrBranchPersonnelLocationWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'Location';
CREATE OR REPLACE VIEW vhrBranchPersonnelParentWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'PersonnelParent';
CREATE OR REPLACE VIEW vhrBranchPersonnelNameWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'PersonnelName';
CREATE OR REPLACE VIEW vhrBranchDivisionWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'Division';
CREATE OR REPLACE VIEW vhrBranchPersonnelNameGrandWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'GrandName';
CREATE OR REPLACE VIEW vhrBranchPersonnelDepartmentWP AS
    SELECT ID, Code, NameA, NameE, NodeType, HasChild, Parent_ID, GrandCode, imag FROM hrTreeMember WHERE TreeName = 'Department';
