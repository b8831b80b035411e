# 随机森林训练，由 RF_Py.RF_Train 调用
# 参数：trainFile testFile max_features max_depth min_samples_split min_samples_leaf
#       min_weight_fraction_leaf max_leaf_nodes min_impurity_decrease n_estimators resultFile
# 训练、测试文件无标题行，首列为类别，其后为特征
import pickle
import sys

import pandas as pd
from sklearn.ensemble import RandomForestClassifier


def arg(s):
    if s == 'None':
        return None
    for t in (int, float):
        try:
            return t(s)
        except ValueError:
            pass
    return s


def load(file):
    df = pd.read_csv(file, header=None, skipinitialspace=True)
    return df.iloc[:, 1:].values, df.iloc[:, 0].values


train_file, test_file = sys.argv[1:3]
p = [arg(s) for s in sys.argv[3:11]]
result_file = sys.argv[11]
rf = RandomForestClassifier(max_features=p[0], max_depth=p[1], min_samples_split=p[2], min_samples_leaf=p[3],
                            min_weight_fraction_leaf=p[4], max_leaf_nodes=p[5], min_impurity_decrease=p[6],
                            n_estimators=p[7])
rf.fit(*load(train_file))
X, y = load(test_file)
print(f'测试集准确率: {rf.score(X, y):.4f}')
with open(result_file, 'wb') as f:
    pickle.dump(rf, f)
print(f'模型写入 {result_file}')
